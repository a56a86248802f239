/*
 * Base for objects whose property list is produced by a TypeConverter and kept as a
 * PropertyDescriptorCollection. The setters look up a descriptor by name and, when it is a
 * DynamicPropertyDescriptor, forward the change to it. Descriptors can also be supplied later
 * through SetDescriptors, but only while none are stored.
 */
using System.ComponentModel;

namespace Soldevan.StickWriter.ComponentModel
{
	/// <summary>
	/// 動的プロパティコレクションを保持するクラスです。
	/// </summary>
	[TypeConverter(typeof(DynamicPropertyTypeConverter))]
	public class DynamicPropertyHolder
	{
		/// <summary>
		/// Assigned at most once, either in the constructor or by the first SetDescriptors call
		/// with a non-null argument.
		/// </summary>
		PropertyDescriptorCollection propertyDescriptorCollection;

		/// <summary>
		/// <see cref="DynamicPropertyHolder"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		protected DynamicPropertyHolder()
		{
			// GetConverter uses the runtime type of this object. It runs during base construction,
			// so derived constructor bodies have not run yet when GetProperties builds the
			// collection.
			TypeConverter converter = TypeDescriptor.GetConverter(this);

			if (converter != null)
			{
				this.propertyDescriptorCollection = converter.GetProperties(null, this, null);
			}
		}

		#region Properties

		/// <summary>
		/// 現在の動的プロパティコレクションを含む<see cref="PropertyDescriptor"/>を取得します。
		/// </summary>
		[Browsable(false)]
		public PropertyDescriptorCollection Descriptors
		{
			get
			{
				return this.propertyDescriptorCollection;
			}
		}

		#endregion

		#region Public method

		/// <summary>
		/// 指定した動的プロパティのブラウザビリティを設定します。
		/// </summary>
		public void SetBrowsableProperty(string propertyName, bool flag)
		{
			// Unknown names give null from the collection indexer, and non-dynamic descriptors
			// fail the cast; in both cases the call does nothing, which is also true of the three
			// setters below.
			DynamicPropertyDescriptor descriptor =
				this.propertyDescriptorCollection[propertyName] as DynamicPropertyDescriptor;
			if (descriptor != null)
			{
				descriptor.SetBrowsable(flag);
			}
		}

		/// <summary>
		/// 指定した動的プロパティのReadOnly値を設定します。
		/// </summary>
		public void SetReadOnlyProperty(string propertyName, bool flag)
		{
			DynamicPropertyDescriptor descriptor =
				this.propertyDescriptorCollection[propertyName] as DynamicPropertyDescriptor;
			if (descriptor != null)
			{
				descriptor.SetReadOnly(flag);
			}
		}

		/// <summary>
		/// 指定した動的プロパティのデフォルト値を設定します。
		/// </summary>
		public void SetPropertyDefaultValue(string propertyName, object value)
		{
			DynamicPropertyDescriptor descriptor =
				this.propertyDescriptorCollection[propertyName] as DynamicPropertyDescriptor;
			if (descriptor != null)
			{
				descriptor.SetDefaultValue(value);
			}
		}

		/// <summary>
		/// 指定した動的プロパティの表示名を設定します。
		/// </summary>
		public void SetDisplayNameValue(string propertyName, string value)
		{
			DynamicPropertyDescriptor descriptor =
				this.propertyDescriptorCollection[propertyName] as DynamicPropertyDescriptor;
			if (descriptor != null)
			{
				descriptor.SetDisplayName(value);
			}
		}

		/// <summary>
		/// <see cref="PropertyDescriptor"/>を設定します。
		/// </summary>
		internal void SetDescriptors(PropertyDescriptorCollection propertyDescriptorCollection)
		{
			// The first non-null collection wins, and later calls leave it in place.
			if (this.propertyDescriptorCollection == null && propertyDescriptorCollection != null)
			{
				this.propertyDescriptorCollection = propertyDescriptorCollection;
			}
		}
		#endregion
	}
}
