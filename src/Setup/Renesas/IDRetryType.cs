namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// 1ビット目だけ変えるタイプ
	/// </summary>
	public enum IDRetryType : int
	{
		/// <summary>RetryOff</summary>
		RetryOff = 0x00,
		
		/// <summary>RetryOn</summary>
		RetryOn = 0x02		
	}
}
