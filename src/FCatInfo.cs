/*
 * Holds what the explorer tracks for each loaded FCat: its path, name, channel and status.
 * Identity rests on the path alone, which lets FCatManager match entries built from database nodes
 * against entries built from a bare path.
 */
namespace Vector.MOST.FCatExplorer
{
	internal class FCatInfo
	{
		#region Properties

		public string Path { get; set; }
		public string FCatName { get; set; }
		public int Channel { get; set; }
		public FCatStatus Status { get; set; }

		#endregion

		#region Constructors

		public FCatInfo(string path, string fcatName, int channel)
		{
			Path = path;
			FCatName = fcatName;
			Channel = channel;
			Status = FCatStatus.New;
		}

		/// <summary>
		/// Reads the path and name from the node's attributes; as in the other constructor, the
		/// channel is -1 and the status is New.
		/// </summary>
		public FCatInfo(IFCatNode fcatNode)
		{
			string Path = string.Empty;
			string FCatName = string.Empty;
			fcatNode.GetAttrString(FCatAttr.NodeFcatPath, ref Path);
			fcatNode.GetAttrString(FCatAttr.NodeName, ref FCatName);
			this.Path = Path;
			this.FCatName = FCatName;
			Channel = -1;
			Status = FCatStatus.New;
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Name, channel and status are ignored, so two entries with the same path are equal; the
		/// list Contains and Remove calls in FCatManager rely on this.
		/// </summary>
		public override bool Equals(object obj)
		{
			FCatInfo other = obj as FCatInfo;
			return other != null && Path == other.Path;
		}
		public override int GetHashCode()
		{
			return Path.GetHashCode();
		}

		#endregion
	}
}
