/*
 * Attribute giving a property a display order number. DynamicPropertyTypeConverter reads it into
 * DynamicPropertyAttributes.Order and uses it when sorting the grid's properties.
 */
using System;
namespace Soldevan.StickWriter.ComponentModel
{

	/// <summary>
	/// プロパティの表示順序の指定
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class PropertyOrderAttribute : Attribute
	{
		/// <summary>
		/// 表示順序
		/// </summary>
		private int order;

		#region プロパティ(アクセサ)
		/// <summary>表示順序を取得・設定します。</summary>
		public int Order
		{
			get
			{
				return order;
			}
			set
			{
				order = value;
			}
		}

		#endregion // プロパティ(アクセサ)
		
		/// <summary>
		/// 順序を指定し初期化する
		/// </summary>
		/// <param name="order">表示順序</param>
		public PropertyOrderAttribute(int order)
		{
			this.order = order;
		}
	}
}
