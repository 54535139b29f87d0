namespace Assets.PriteLor.Scripts.Core.Structs
{
	/// <summary>
	/// A cell offset on a grid: X columns, Y rows.
	/// </summary>
	public struct Index2
	{
		public int X;
		public int Y;

		public Index2(int x, int y)
		{
			X = x;
			Y = y;
		}

		public override string ToString()
		{
			return string.Format("({0}, {1})", X, Y);
		}
	}
}
