/*
 * Wraps an existing PropertyDescriptor so that a property's name, category, description, display
 * name, browsability and read-only state come from a mutable DynamicPropertyAttributes object. The
 * property type, the component type and the stored value still come from the wrapped descriptor.
 * The Set* methods change that metadata at run time, and SetReadOnly also rewrites the wrapped
 * descriptor's ReadOnlyAttribute through reflection. Default-value handling drives reset and
 * serialization, and SetValue runs string values through a conversion step that depends on the
 * component's type.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.Setup.Renesas;

namespace Soldevan.StickWriter.ComponentModel
{
	/// <summary>
	/// 動的プロパティの表示属性を実装するクラスです。
	/// </summary>
	public class DynamicPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// Set by SetDefaultValue and cleared by ClearDefaultValue; it is only one of the two ways
		/// IsDefaultValueExist can become true.
		/// </summary>
		private bool isDefaultValueExist = false;
		/// <summary>
		/// Supplies the types, reads and writes of the value, and the attribute list whose
		/// ReadOnlyAttribute forceChangingReadOnlyAttribute edits.
		/// </summary>
		private PropertyDescriptor originalPropertyDescriptor;
		/// <summary>
		/// Holds the metadata returned by the overridden display properties; every Set* method
		/// writes into this object.
		/// </summary>
		private DynamicPropertyAttributes dynamicPropertyAttributes;

		#region Properties

		/// <summary>
		/// カテゴリを取得します。
		/// </summary>
		public override string Category
		{
			get
			{
				return this.dynamicPropertyAttributes.Category;
			}
		}

		/// <summary>
		/// 親コンポーネントを取得します。
		/// </summary>
		public override Type ComponentType
		{
			get
			{
				return this.originalPropertyDescriptor.ComponentType;
			}
		}

		/// <summary>
		/// 説明テキストを取得します。
		/// </summary>
		public override string Description
		{
			get
			{
				return this.dynamicPropertyAttributes.Description;
			}
		}

		/// <summary>
		/// 表示名を取得します。
		/// </summary>
		public override string DisplayName
		{
			get
			{
				return this.dynamicPropertyAttributes.DisplayName;
			}
		}

		/// <summary>
		/// ブラウズ可能かどうかを取得します。
		/// </summary>
		public override bool IsBrowsable
		{
			get
			{
				return this.dynamicPropertyAttributes.IsBrowsable;
			}
		}

		/// <summary>
		/// 変更不可かどうかを取得します。
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return this.dynamicPropertyAttributes.IsReadOnly;
			}
		}

		/// <summary>
		/// プロパティ名を取得します。
		/// </summary>
		public override string Name
		{
			get
			{
				return this.dynamicPropertyAttributes.Name;
			}
		}

		/// <summary>
		/// 値の型を取得します。
		/// </summary>
		public override Type PropertyType
		{
			get
			{
				return this.originalPropertyDescriptor.PropertyType;
			}
		}

		/// <summary>
		/// プロパティの既定値を取得します。
		/// </summary>
		public object DefaultValue
		{
			get
			{
				// The value always comes from dynamicPropertyAttributes, even when existence was
				// established by a DefaultValueAttribute on the wrapped descriptor; that
				// attribute's own Value is never read.
				return (this.IsDefaultValueExist) ? this.dynamicPropertyAttributes.DefaultValue : null;
			}
		}

		/// <summary>
		/// プロパティの既定値が存在するかどうかを取得します。
		/// </summary>
		public bool IsDefaultValueExist
		{
			get
			{
				if (this.isDefaultValueExist == true)
				{
					return true;
				}
				// Because this scan runs after the flag check, ClearDefaultValue cannot make this
				// property false when the wrapped descriptor carries a DefaultValueAttribute.
				foreach (Attribute attribute in this.originalPropertyDescriptor.Attributes)
				{
					if (attribute is DefaultValueAttribute)
					{

						return true;
					}
				}
				return false;
			}
		}

		#endregion

		/// <summary>
		/// 指定したプロパティ記述子と属性を使用して<see cref="DynamicPropertyDescriptor"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public DynamicPropertyDescriptor(PropertyDescriptor propertyDescriptor,
			DynamicPropertyAttributes dynamicPropertyAttributes)
			: base(propertyDescriptor)
		{
			this.originalPropertyDescriptor = propertyDescriptor;
			this.dynamicPropertyAttributes = dynamicPropertyAttributes;

			// A null attributes object skips the read-only adjustment.
			if (this.dynamicPropertyAttributes != null)
			{
				forceChangingReadOnlyAttribute(this.dynamicPropertyAttributes.IsReadOnly);
			}
		}

		#region PropertyDescriptor の実装

		/// <summary>
		/// このコンポーネントのプロパティの値が変更されているかどうかを返します。
		/// </summary>
		public override bool CanResetValue(object component)
		{
			// For example, with a default of 5 and a current value of 7 this returns true, with a
			// current value of 5 it returns false, and with no default it always returns false.
			return (this.IsDefaultValueExist) ?
				!object.Equals(this.DefaultValue, this.GetValue(component)) : false;
		}

		/// <summary>
		/// 指定されたコンポーネントの現在の値を取得します。
		/// </summary>
		public override object GetValue(object component)
		{
			return this.originalPropertyDescriptor.GetValue(component);
		}

		/// <summary>
		/// プロパティの値を元の既定値にリセットします。
		/// </summary>
		public override void ResetValue(object component)
		{
			// The reset goes through SetValue, so the default value passes through the same string
			// conversion as any other assignment.
			if (this.CanResetValue(component))
			{
				this.SetValue(component, this.DefaultValue);
			}
		}

		/// <summary>
		/// 指定されたコンポーネントの値を、指定された設定オブジェクトに設定します。
		/// </summary>
		public override void SetValue(object component, object value)
		{
			System.Type type = (value != null) ? value.GetType() : null;

			// The comparison is against the component's own type name, not the property type, so
			// conversion is tried whenever the value's type differs from the component's type.
			if (value != null && component.GetType().ToString() != value.GetType().ToString())
			{
				value = ConvertTo(component, value);
			}

			this.originalPropertyDescriptor.SetValue(component, value);
		}

		private object ConvertTo(object component, object value)
		{
			// The component type checks run in order and the first match wins; non-string values
			// and other component types come back unchanged.
			if (component is OperationMode && value is string)
			{
				OperationMode operationMode = (OperationMode)component;
				string strValue = (string)value;
				return operationMode.ConvertTo(strValue);
			}

			if (component is PropertyHolderGenericBoot && value is string)
			{
				PropertyHolderGenericBoot operationMode = (PropertyHolderGenericBoot)component;
				string strValue = (string)value;
				return operationMode.OperationAreaConvertTo(strValue);
			}

			if (component is PropertyHolderGenericBootMode2 && value is string)
			{
				PropertyHolderGenericBootMode2 operationMode = (PropertyHolderGenericBootMode2)component;
				string strValue = (string)value;
				return operationMode.OperationAreaConvertTo(strValue);
			}

			if (component is PropertyHolderCalvilorFlowF && value is string)
			{
				PropertyHolderCalvilorFlowF operationMode = (PropertyHolderCalvilorFlowF)component;
				string strValue = (string)value;
				return operationMode.OperationAreaConvertTo(strValue);
			}

			return value;
		}

		/// <summary>
		/// プロパティの現在値が既定値になっているかどうかを示す値を返します。
		/// </summary>
		public override bool ShouldSerializeValue(object component)
		{
			// With no default, the value is always reported as worth serializing; otherwise it is
			// serialized only when it differs from the default.
			return (this.IsDefaultValueExist) ?
				!object.Equals(this.DefaultValue, this.GetValue(component)) : true;
		}

		#endregion

		#region 属性変更用メソッド

		/// <summary>
		/// プロパティの既定値を削除します。
		/// </summary>
		public void ClearDefaultValue()
		{
			// Only the flag is reset; the stored default object stays in dynamicPropertyAttributes
			// and comes back if the flag is set again.
			this.isDefaultValueExist = false;
		}


		/// <summary>
		/// プロパティにブラウザビリティ(ブラウズ可能かどうか)を設定します。
		/// </summary>
		public void SetBrowsable(bool isBrowsable)
		{
			this.dynamicPropertyAttributes.IsBrowsable = isBrowsable;
		}

		/// <summary>
		/// プロパティにカテゴリを設定します。
		/// </summary>
		public void SetCategory(string category)
		{
			this.dynamicPropertyAttributes.Category = category;
		}

		/// <summary>
		/// プロパティに既定値を設定します。
		/// </summary>
		public void SetDefaultValue(object value)
		{
			this.isDefaultValueExist = true;
			this.dynamicPropertyAttributes.DefaultValue = value;
		}

		/// <summary>
		/// プロパティに読み取り専用かどうかを設定します。
		/// </summary>
		public void SetReadOnly(bool isReadOnly)
		{
			this.dynamicPropertyAttributes.IsReadOnly = isReadOnly;
			// After the metadata flag changes, the wrapped descriptor's attribute is adjusted too.
			forceChangingReadOnlyAttribute(this.dynamicPropertyAttributes.IsReadOnly);
		}

		/// <summary>
		/// プロパティに表示名を設定します。
		/// </summary>
		public void SetDisplayName(string value)
		{
			this.dynamicPropertyAttributes.DisplayName = value;
		}

		#endregion

		#region プライベート補助メソッド


		/// <summary>
		/// ReadOnlyAttributeのisReadOnly値を強制変更する
		/// </summary>
		private void forceChangingReadOnlyAttribute(bool isReadOnly)
		{
			ReadOnlyAttribute readOnly =
				this.originalPropertyDescriptor.Attributes[typeof(ReadOnlyAttribute)]
					as ReadOnlyAttribute;

			// The attribute is edited only while it currently says read-only. Once it has been
			// switched to false, a later SetReadOnly(true) changes the IsReadOnly property here
			// but leaves the attribute false.
			if ((readOnly != null) && readOnly.IsReadOnly)
			{
				try
				{
					// GetField returns null when no such private field exists; the
					// NullReferenceException that field.SetValue then throws falls into the catch
					// below.
					FieldInfo field =
						readOnly.GetType().GetField("isReadOnly",
							BindingFlags.NonPublic | BindingFlags.Instance);

					field.SetValue(readOnly, isReadOnly);
				}
				catch (Exception ex)
				{
					// The exact type is compared, so only exceptions whose type is exactly
					// Exception or SystemException are rethrown; all derived exception types are
					// swallowed.
					if (ex.GetType() == typeof(Exception) ||
						ex.GetType() == typeof(SystemException))
					{
						throw;
					}
				}
			}
		}

		#endregion
	}
}
