namespace Soldevan.StickWriter.Setup
{

	using System;

	/// <summary>
	/// 表示文字列を指定する属性
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public sealed class DisplayStringAttribute : Attribute
	{
		/// <summary>
		/// Holds whatever the constructor or setter gave, including null; a null string is never
		/// replaced here.
		/// </summary>
		private string displayString;
		/// <summary>
		/// 表示文字列を取得または設定します
		/// </summary>
		/// <returns>表示文字列</returns>
		public string DisplayString
		{
			get
			{
				return this.displayString;
			}
			set
			{
				// Set through the named property when the attribute is written with the
				// parameterless constructor.
				this.displayString = value;
			}
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DisplayStringAttribute()
		{
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="displayString">表示文字列</param>
		public DisplayStringAttribute(string displayString)
		{
			this.displayString = displayString;
		}
	}
}
