namespace Soldevan.StickWriter.HexFileManagement
{
	/// <summary>
	/// MotorolaHexのフォーマットタイプを指定します。
	/// </summary>
	public enum MotorolaHexFormatTypes : int
	{
		/// <summary>16bitアドレスS19</summary>
		S_MOTOROLA_FORMAT_16,
		
		/// <summary>24bitアドレスS28</summary>
		S_MOTOROLA_FORMAT_24,
		
		/// <summary>32bitアドレスS37</summary>
		S_MOTOROLA_FORMAT_32

	}
}
