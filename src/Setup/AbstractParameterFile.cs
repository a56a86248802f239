namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// パラメータ保存ファイルを表す抽象枠組み
	/// </summary>
	internal interface AbstractParameterFile
	{
		/// <summary>CRCエラーが出ているか</summary>
		bool IsCrcError{get;}
		
		/// <summary>
		/// 指定したシグニチャNOのデバイスが使えるかを調べます。
		/// </summary>
		/// <param name="sigNo">デバイスのシグニチャ</param>
		/// <returns>使えるならtrue</returns>
		bool IsCheckDeviceCanUse(byte sigNo);
		
		/// <summary>
		/// 指定したシグニチャNOからデバイス名を取得します。
		/// </summary>
		/// <param name="sigNo">デバイスのシグニチャ</param>
		/// <returns>デバイスの名前</returns>
		string GetDeviceName(byte sigNo);
		
		/// <summary>
		/// バイト列を解析します。
		/// </summary>
		/// <param name="paramData">SWパラメータ情報のバイト列</param>
		void AnalyzedData(byte[] paramData);
		
		/// <summary>
		/// パラメータファイルのバイナリ列を取得します。
		/// </summary>
		/// <returns>パラメータファイルのバイナリ列</returns>
		byte[] GetByteArray();
		
		/// <summary>
		/// 製品タイプを取得します。
		/// </summary>
		/// <returns>製品タイプ</returns>
		EnumType.ManufactureType GetManufactureType();
	}
}
