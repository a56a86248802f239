namespace Soldevan.StickWriter.Setup
{

	using System;

	using Soldevan.StickWriter.Setup.EnumType;


	/// <summary>
	/// フローの値を指定する属性
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
	public sealed class FlowAttribute : Attribute
	{
		/// <summary>
		/// Several instances may sit on one field, so one enum constant can be listed for more than
		/// one flow.
		/// </summary>
		private FlowType flowType;
		/// <summary>
		/// フローの値を取得または設定します
		/// </summary>
		/// <returns>フローの値</returns>
		public FlowType FlowType
		{
			get
			{
				return flowType;
			}
			set
			{
				this.flowType = value;
			}
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FlowAttribute()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="flowType">フローの値</param>
		public FlowAttribute(FlowType flowType)
		{
			this.flowType = flowType;
		}
	}
}
