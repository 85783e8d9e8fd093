// Stand-in for the host's configuration serialisation support (Vector.CANalyzer.Serialization):
// the host writes a SerializationVersion beside what a plug-in's GetObjectData writes.
using System;

namespace Vector.CANalyzer.Serialization
{
  /// <summary>The version a serialisable plug-in class writes its data in.</summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class VersionableAttribute : Attribute
  {
    public VersionableAttribute(int major, int minor, int build)
    {
      Version = new SerializationVersion(major, minor, build);
    }

    public SerializationVersion Version { get; private set; }
  }

  /// <summary>The version of stored data.</summary>
  [Serializable]
  public class SerializationVersion
  {
    private readonly int mMajor;
    private readonly int mMinor;
    private readonly int mBuild;

    public SerializationVersion(int major, int minor, int build)
    {
      mMajor = major;
      mMinor = minor;
      mBuild = build;
    }

    public bool IsGreaterOrEqualTo(int major, int minor, int build)
    {
      if (mMajor != major) return mMajor > major;
      if (mMinor != minor) return mMinor > minor;
      return mBuild >= build;
    }
  }
}
