namespace Soldevan.StickWriter.ComponentModel
{
	/// <summary>
	/// <see cref="DynamicPropertyHolder"/>クラスを継承するクラスの抽象基底クラスです。
	/// </summary>
	public abstract class AbstractPropertyHolderBase : DynamicPropertyHolder
	{
		/// <summary>
		/// <see cref="AbstractPropertyHolderBase"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		protected AbstractPropertyHolderBase() : base()
		{
		}
	}
}
