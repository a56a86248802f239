/*
 * Attribute for one property that names the resource base name and the keys
 * DynamicPropertyTypeConverter uses to look up its display name, category and description. Each
 * value starts null. The converter replaces any null or empty value with a default built from the
 * component type and the property's descriptor, so only keys that differ from those defaults need
 * setting.
 */
using System;
namespace Soldevan.StickWriter.ComponentModel
{
	/// <summary>
	/// ローカライズされたデータ型
	/// </summary>
	[AttributeUsage(AttributeTargets.Property ,AllowMultiple=false, Inherited=true)]
	public sealed class LocalizedPropertyAttribute : Attribute{
		/// <summary>
		/// カテゴリー
		/// </summary>
		private String category;
		/// <summary>
		/// 説明
		/// </summary>
		private String description;
		/// <summary>
		/// 名前
		/// </summary>
		private String name;
		/// <summary>
		///  リソース名
		/// </summary>
		private String resourceName;
		/// <summary>
		/// 初期化する
		/// </summary>
		public LocalizedPropertyAttribute(){
		}

		#region プロパティ(アクセサ)
		/// <summary>カテゴリを取得・設定します。</summary>
		public String Category {
			get {
				return category;
			}
			set {
				category = value;
			}
		}
		/// <summary>説明を取得・設定します。</summary>
		public String Description {
			get {
				return description;
			}
			set {
				description = value;
			}
		}
		/// <summary>ローカライズ名を取得・設定します。</summary>
		public String Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		/// <summary>リソース名を取得・設定します。</summary>
		public String ResourceName {
			get {
				return resourceName;
			}
			set {
				resourceName = value;
			}
		}
		#endregion // プロパティ(アクセサ)
	}
}
