namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// ロック状態を示す
	/// </summary>
	public enum  LockUnlockType : int
	{
		/// <summary>掛けていない状態</summary>
		Unlocked,
		
		/// <summary>掛けている状態</summary>
		Locked
	}
}
