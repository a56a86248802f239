/*
 * Converts enum values to and from localized display text read from a .resources set named after
 * the converter, caching each value's text per converter instance. ConvertTo looks up the member
 * name for the given culture and stores the result. ConvertFrom first searches those cached texts,
 * then asks the resources about each field, and otherwise hands the value to EnumConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Soldevan.StickWriter.ComponentModel
{
	/// <summary>
	/// 列挙型の汎用コンバータクラスです。
	/// </summary>
	public class LocalizedEnumConverterBase : EnumConverter
	{
		/// <summary>EnumDescriptionAttributeの定義の代わり</summary>
		private ResourceManager resources;

		/// <summary>EnumDescriptionAttributeの定義の代わり</summary>
		private ResourceManager Resources{
			// Created on first use from the converter's ToString, which gives the runtime type's
			// full name unless overridden. It uses the assembly containing this code, not a
			// subclass's.
			get {
				if (resources == null) {
				    resources = new ResourceManager(this.ToString() , Assembly.GetExecutingAssembly());
				}
				return resources;
			}
		}

		/// <summary>キャッシュです。</summary>
		private Dictionary<object, string> cache;

		/// <summary>
		/// 初期化します。
		/// </summary>
		public LocalizedEnumConverterBase(Type type) : base(type){
			// Maps enum value to text, keyed by value only, so text cached under one culture is
			// returned again for calls with another culture.
			cache = new Dictionary<object, string>();
		}

		/// <summary>
		/// 指定された引数を指定した型から型に変換できるかを調べます。
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="sourceType">指定するタイプ</param>
		/// <returns>変換できるならtrue</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string)) {
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// 指定された引数を指定した型に変換できるかを調べます。
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="destinationType"> System.Type。destinationType に変換します。</param>
		/// <returns>変換できるならtrue</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if (destinationType == EnumType) {
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// 指定された値を列挙型に変換します。
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="culture">文化 (言語)</param>
		/// <param name="value">変換する Object。</param>
		/// <returns>変換された value。</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			string strValue = value as string;
			if (strValue != null) {
				// Reverse lookup is a linear scan. If two values share the same text, whichever
				// the dictionary enumerates first is returned.
				foreach (KeyValuePair<object, string> kvp in cache) {
					if (kvp.Value == strValue) {
						return kvp.Key;
					}
				}
				 
				// Values not yet cached are matched by asking the resources for each field name in
				// the given culture; a match is parsed back by name.
				foreach (FieldInfo fi in EnumType.GetFields()) {
					if (Resources.GetString(fi.Name, culture) == strValue) {
						return Enum.Parse(EnumType, fi.Name);
					}
				}
			}
			
			// Non-string input and unmatched text go to EnumConverter, which parses member names.
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// 指定された値を指定した型に変換します。
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="culture">文化 (言語)</param>
		/// <param name="value">変換する Object。</param>
		/// <param name="destinationType">変換先の型</param>
		/// <returns>変換された value。</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			
			// Only a value of exactly EnumType converted to string is localized. A missing
			// resource key is cached and returned as null.
			if (destinationType == typeof(string) && value.GetType() == EnumType) {
				string strValue;
				if (!cache.TryGetValue(value, out strValue)) {
					strValue = Resources.GetString(Enum.GetName(EnumType, value), culture);
					cache.Add(value, strValue);
				}
				return strValue;
			}
			
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
