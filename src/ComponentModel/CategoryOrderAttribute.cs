/*
 * Marks a property with an integer order for its category. It allows one instance per property and
 * is inherited. The parameterless constructor leaves Order at 0, and either constructor's value
 * can be changed later through the setter.
 */
using System;

namespace Soldevan.StickWriter.ComponentModel
{
	/// <summary>
	/// プロパティのカテゴリ表示順を定義する属性です。
	/// </summary>
	[AttributeUsage(AttributeTargets.Property,
		AllowMultiple = false,
		Inherited = true)]
	public sealed class CategoryOrderAttribute : Attribute
	{
		private int order;

		/// <summary>
		/// 順序数を取得または設定します。
		/// </summary>
		public int Order
		{
			get
			{
				return this.order;
			}
			set
			{
				this.order = value;
			}
		}

		/// <summary>
		/// <see cref="CategoryOrderAttribute"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public CategoryOrderAttribute()
		{
		}

		/// <summary>
		/// 順序数を指定して、<see cref="CategoryOrderAttribute"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public CategoryOrderAttribute(int order)
		{
			this.order = order;
		}
	}
}
