namespace check_dupli
{
	/// <summary>
	/// A file to compare: its full path and the index of its row in the list.
	/// </summary>
	public class oFile
	{
		public string sFile;
		public int iNum;

		public oFile(string sFile, int iNum)
		{
			this.sFile = sFile;
			this.iNum = iNum;
		}
	}
}
