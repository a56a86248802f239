/*
 * Builds the property list a property grid shows for an object. Each reflected property is wrapped
 * in a DynamicPropertyDescriptor whose display name, description and category come from .resources
 * files, falling back to the property's own values. GetProperties calls getAllProperties, which
 * builds per-property attributes through createDynamicPropertyAttributes using ResourceManagers
 * cached by getResourceManager, orders them, and lets sortByCategory prefix category names so
 * categories follow CategoryOrderAttribute order. For a DynamicPropertyHolder the finished
 * collection is stored on the holder and reused; other objects are rebuilt on every call. The same
 * file also declares InvisiblePropertyAttribute, a one-flag property attribute.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
namespace Soldevan.StickWriter.ComponentModel
{
	/// <summary>
	/// Deriving from ExpandableObjectConverter makes the object an expandable node whose children
	/// are the list built by GetProperties.
	/// </summary>
	public class DynamicPropertyTypeConverter : ExpandableObjectConverter
	{
		/// <summary>キャッシュ済みリソースマネージャを取得・設定します。</summary>
		private static Dictionary<string, Dictionary<Assembly, ResourceManager>> cachedResourceManager;
		
		/// <summary>キャッシュ済みリソースマネージャを取得・設定します。</summary>
		private static Dictionary<string, Dictionary<Assembly, ResourceManager>> CachedResourceManager
		{
			// Created on first access; being static, the cache is shared by every converter
			// instance for the life of the process.
			get
			{
				if (cachedResourceManager == null) {
					cachedResourceManager = new Dictionary<string, Dictionary<Assembly, ResourceManager>>();
				}
				return cachedResourceManager;
			}
		}

		/// <summary>
		/// カテゴリ属性にて定義済みフラグです。(JapaneseとChineseFormat用)
		/// </summary>
		private static readonly String POSTFIX_CATEGORY = ".Category";
		/// <summary>
		/// 説明属性にて定義済みフラグです。(JapaneseとChineseFormat用)
		/// </summary>
		private static readonly String POSTFIX_DESCRIPTION = ".Description";
		/// <summary>
		/// カテゴリー表示を日本式にするかを判定するフラグです。
		/// </summary>
		private static readonly int JA_JP = 0x0411;
		
        public DynamicPropertyTypeConverter()
            : base() 
        {
        }

		/// <summary>
		/// Returning true tells the caller to ask GetProperties for child properties.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
		{ 
			return true; 
		} 

		/// <summary>
        /// プロパティリストを取得します。
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="value">汎用プロパティを持つオブジェクト</param>
        /// <param name="attributes">属性</param>
        /// <returns>プロパティリスト</returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) 
		{ 
            PropertyDescriptorCollection PDCollection;
            DynamicPropertyHolder dynamicPropertyHolder = value as DynamicPropertyHolder;
            // The holder stores the full, unfiltered collection, so getAllProperties and its
            // resource lookups run once per holder and later calls only refilter it.
            if (dynamicPropertyHolder != null) {
                // ダイナミック可能オブジェクトであればキャッシュして再利用する
                if (dynamicPropertyHolder.Descriptors == null) {
                    dynamicPropertyHolder.SetDescriptors(getAllProperties(value));
                }
                PDCollection = dynamicPropertyHolder.Descriptors;
            } else {
                PDCollection = getAllProperties(value);
            }

			PropertyDescriptorCollection dynamicCollection = new PropertyDescriptorCollection(null);
			// Each element is cast to DynamicPropertyDescriptor, and only those whose IsBrowsable
			// is true are passed on; the cached list still holds the others.
			foreach (DynamicPropertyDescriptor pd in PDCollection) {
				if(pd.IsBrowsable){
					dynamicCollection.Add(pd);
				}
			}
            // The collection's IDictionary keys are its property names in current order, and Sort
            // applies a given name list first. Sorting by its own names therefore returns a new
            // collection in the order getAllProperties set, instead of the default alphabetical
            // order.
            return dynamicCollection.Sort((string[])(new System.Collections.ArrayList(((System.Collections.IDictionary)dynamicCollection).Keys)).ToArray(typeof(string)));
		}
		
		/// <summary>
		/// プロパティ情報を取得します。
		/// </summary>
		/// <param name="value">汎用プロパティを持つオブジェクト</param>
		/// <returns>プロパティ情報</returns>
        private static PropertyDescriptorCollection getAllProperties(object value)
        {
            PropertyDescriptorCollection originCollection = TypeDescriptor.GetProperties(value);
            PropertyDescriptorCollection dynamicCollection = new PropertyDescriptorCollection(null);
            List<DynamicPropertyAttributes> dynamicPropertyAttributesList = new List<DynamicPropertyAttributes>();
            // Each property gets one attributes object, kept both inside its wrapper descriptor
            // and in a separate list used only to work out the order.
            foreach (PropertyDescriptor propertyDescriptor in originCollection) {
                DynamicPropertyAttributes dynamicPropertyAttributes = createDynamicPropertyAttributes(propertyDescriptor);
                dynamicPropertyAttributesList.Add(dynamicPropertyAttributes);
                DynamicPropertyDescriptor dynamicPropertyDescriptor = new DynamicPropertyDescriptor(propertyDescriptor, dynamicPropertyAttributes);
                dynamicCollection.Add(dynamicPropertyDescriptor);
            }

            // Sorting by order
            dynamicPropertyAttributesList.Sort();
            // The list has just been sorted with DynamicPropertyAttributes' own comparison. Its
            // names, in that order, become the display order passed to Sort below.
            List<String> propertyOrder = new List<String>();
            foreach (DynamicPropertyAttributes dpa in dynamicPropertyAttributesList) {
                propertyOrder.Add(dpa.Name);
            }
            // Category prefixes are applied to the descriptor objects before ordering. Sort
            // returns a new collection holding the same objects, so the renamed categories carry
            // over.
            sortByCategory(dynamicCollection);
            return dynamicCollection.Sort(propertyOrder.ToArray());
        }

        /// <summary>
        /// プロパティグリッドの表示をカテゴリごとに並べます。
        /// </summary>
        /// <param name="propertyDescriptorCollection">すべてのプロパティ</param>
        private static void sortByCategory(PropertyDescriptorCollection propertyDescriptorCollection)
        {
			// The culture is read once at build time and decides between tab prefixes and number
			// prefixes for all categories.
			CultureInfo ci = CultureInfo.CurrentCulture;
            // カテゴリーオーダーをもとに上の順番(Order小さい)からカテゴリーごとに並び替え
            List<DynamicPropertyAttributes> dynamicPropertyAttributesList = new List<DynamicPropertyAttributes>();
            // ユニークカテゴリーが存在するかチェックする
			Dictionary<string, string> uniqueCategoryDictionary = new Dictionary<string, string>();
			// First pass records only categories that contain at least one property with
			// CategoryOrderAttribute. The first such property seen fixes that category's order,
			// and later ones in the same category are ignored.
			foreach (PropertyDescriptor propertyDescriptor in propertyDescriptorCollection) {
                CategoryOrderAttribute category = propertyDescriptor.Attributes[typeof(CategoryOrderAttribute)] as CategoryOrderAttribute;
                if (category != null) {
					// Category属性とユニークならば
                    if (!uniqueCategoryDictionary.ContainsKey(propertyDescriptor.Category)) {
						// ユニークにつめる
                        uniqueCategoryDictionary.Add(propertyDescriptor.Category, string.Empty);
						var orderAttributes = new DynamicPropertyAttributes(propertyDescriptor.Category);
						orderAttributes.DisplayName = propertyDescriptor.Category;
						orderAttributes.Order = category.Order;
						// 番号表示用にオーダー属性をリストにつめる
						dynamicPropertyAttributesList.Add(orderAttributes);
                    }
                }
			}
			
			// If no property carries CategoryOrderAttribute, categories are left unchanged and
			// nothing below runs.
			if (dynamicPropertyAttributesList.Count != 0) {
				// Second pass gives every remaining category int.MaxValue, so it sorts after all
				// ordered ones.
				foreach(PropertyDescriptor propertyDescriptor in propertyDescriptorCollection) {
                    if (!uniqueCategoryDictionary.ContainsKey(propertyDescriptor.Category)) {
						uniqueCategoryDictionary.Add(propertyDescriptor.Category, string.Empty);
						var orderAttributes = new DynamicPropertyAttributes(propertyDescriptor.Category);
						orderAttributes.DisplayName = propertyDescriptor.Category;
                        // 番号のつけていないカテゴリは番号表示用にオーダー属性を最大値で表示に設定する
						orderAttributes.Order = int.MaxValue;
						dynamicPropertyAttributesList.Add(orderAttributes);
                    }
				}
				// オーダー属性のソート
				dynamicPropertyAttributesList.Sort();
				// ソートされたオーダー属性から上の順番(Order小さい)からカテゴリーにつめなおす
				for (int i = 0; i < dynamicPropertyAttributesList.Count; i++) {
					// Example with categories sorted as A, B, C: under 0x0411 (the ja-JP locale
					// identifier) they become two tabs plus A, one tab plus B, and plain C.
					// Otherwise they become "01. A", "02. B", "03. C". Two-digit padding keeps
					// text order equal to numeric order, so "02. " comes before "10. ".
					DynamicPropertyAttributes orderAttributes = dynamicPropertyAttributesList[i];
					string displayNameBuilder;
					// 日本式ならばTab表示
					if (ci.LCID == JA_JP) {
						// Tabs compare before any visible character, so giving earlier categories
						// more leading tabs puts them first in a text sort while the prefix stays
						// invisible.
						displayNameBuilder = new string('\t', dynamicPropertyAttributesList.Count - i - 1);
					} else {
						// 01.から順に連番する
						displayNameBuilder = String.Format("{0:D2}", i + 1) + ". ";
					}

					// Values are replaced but keys stay the original category names. The loop
					// below can then look up each descriptor's unprefixed Category, and the lookup
					// always succeeds because the two passes added every category.
					uniqueCategoryDictionary[orderAttributes.DisplayName] = displayNameBuilder + orderAttributes.DisplayName;
				}
				
                foreach (DynamicPropertyDescriptor orderPropertyDescriptor in propertyDescriptorCollection) {
                    orderPropertyDescriptor.SetCategory(uniqueCategoryDictionary[orderPropertyDescriptor.Category]);
				    CategoryAttribute categoryAttribute = orderPropertyDescriptor.Attributes[typeof(CategoryAttribute)] as CategoryAttribute;
                    if (orderPropertyDescriptor != null) {
				        try {
				            // Sets the CategoryAttribute's private fields through reflection.
				            // Marking it localized and storing the prefixed text makes its
				            // Category return that text as is.
				            categoryAttribute.GetType().GetField("localized", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(categoryAttribute, true);
				            categoryAttribute.GetType().GetField("categoryValue", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(categoryAttribute, orderPropertyDescriptor.Category);
				        } catch (Exception e) {
				            // Only exceptions of exactly type Exception or SystemException are
				            // rethrown. Any derived type is swallowed, such as a
				            // NullReferenceException when no CategoryAttribute is present or a
				            // private field is not found, and the descriptor then keeps only its
				            // SetCategory change.
				            if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException)) {
				                throw;
				            }
				        }
                    }
				}
			}
		}

        /// <summary>
        /// プロパティ属性を作成します。
        /// </summary>
        /// <param name="propertyDescriptor">プロパティオブジェクト</param>
        /// <returns>プロパティ属性</returns>
        private static DynamicPropertyAttributes createDynamicPropertyAttributes(PropertyDescriptor propertyDescriptor){
            string resourceName = string.Empty;
            string name         = string.Empty;
            string description  = string.Empty;
            string category     = string.Empty;
            
            DynamicPropertyAttributes dynamicPropertyAttributes = new DynamicPropertyAttributes(propertyDescriptor.Name);
            // LocalizedPropertyAttribute may supply the four lookup keys. Any key it leaves null
            // or empty gets a default below.
            LocalizedPropertyAttribute localizedPropertyAttribute = propertyDescriptor.Attributes[typeof(LocalizedPropertyAttribute)] as LocalizedPropertyAttribute;
            if (localizedPropertyAttribute != null) {
                resourceName = localizedPropertyAttribute.ResourceName;
                name         = localizedPropertyAttribute.Name;
                category     = localizedPropertyAttribute.Category;
                description  = localizedPropertyAttribute.Description;
            }
            // Default keys for a property with DisplayName "Speed" and Category "Misc" on type
            // N.T: base name "N.T", name key "Speed", category key "Misc.Category", description
            // key "Speed.Description".
            if (string.IsNullOrEmpty(resourceName)) {
                resourceName = propertyDescriptor.ComponentType.Namespace + "." + propertyDescriptor.ComponentType.Name;
            }
            if (string.IsNullOrEmpty(name)) {
                name = propertyDescriptor.DisplayName;
            }
            if (string.IsNullOrEmpty(category)) {
                category = propertyDescriptor.Category + POSTFIX_CATEGORY;
            }
            if (string.IsNullOrEmpty(description)) {
                description = propertyDescriptor.DisplayName + POSTFIX_DESCRIPTION;
            }
            
            
            // Without PropertyOrderAttribute the property keeps DynamicPropertyAttributes' own
            // default Order.
            PropertyOrderAttribute poa = propertyDescriptor.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute;
            if (poa != null) {
                dynamicPropertyAttributes.Order = poa.Order;
            }
            DefaultValueAttribute dva = propertyDescriptor.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
            if (dva != null) {
                dynamicPropertyAttributes.DefaultValue = dva.Value;
            }
            
            try {
                // GetString returns null for a missing key and throws
                // MissingManifestResourceException when no matching resource set exists. Both
                // cases end in the fallbacks below.
                ResourceManager resourceManager = getResourceManager(resourceName, propertyDescriptor.ComponentType.Assembly);
                
                dynamicPropertyAttributes.DisplayName = resourceManager.GetString(name);
                dynamicPropertyAttributes.Description = resourceManager.GetString(description);
                dynamicPropertyAttributes.Category    = resourceManager.GetString(category);
            } catch (Exception e) {
                // Exceptions of exactly type Exception or SystemException propagate. Any derived
                // type clears all three texts so each falls back to the descriptor's own value.
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException)) {
                    throw;
                }
                dynamicPropertyAttributes.DisplayName = string.Empty;
                dynamicPropertyAttributes.Description = string.Empty;
                dynamicPropertyAttributes.Category    = string.Empty;
            }
            // Null or empty results fall back to the descriptor's DisplayName, Description and
            // Category, so a property with no resources still shows its plain values.
            if (string.IsNullOrEmpty(dynamicPropertyAttributes.DisplayName)) {
                dynamicPropertyAttributes.DisplayName = propertyDescriptor.DisplayName;
            }
            if (string.IsNullOrEmpty(dynamicPropertyAttributes.Description)) {
                dynamicPropertyAttributes.Description = propertyDescriptor.Description;
            }
            if (string.IsNullOrEmpty(dynamicPropertyAttributes.Category)) {
                dynamicPropertyAttributes.Category    = propertyDescriptor.Category;
            }
            dynamicPropertyAttributes.IsBrowsable = propertyDescriptor.IsBrowsable;
            dynamicPropertyAttributes.IsReadOnly = propertyDescriptor.IsReadOnly;
            return dynamicPropertyAttributes;
        }

		/// <summary>リソースマネージャを取得します。</summary>
		/// <param name="resourceName">リソース名</param>
		/// <param name="assembly">アセンブリ</param>
		/// <returns>リソースマネージャ</returns>
		private static ResourceManager getResourceManager(string resourceName, Assembly assembly)
		{
			// Keyed first by resource base name, then by assembly, so the same base name in two
			// assemblies gets separate managers.
			if (CachedResourceManager.ContainsKey(resourceName) && CachedResourceManager[resourceName].ContainsKey(assembly)) {
				return CachedResourceManager[resourceName][assembly];
			}
			
			// Constructing a ResourceManager reads nothing yet; a missing resource set only shows
			// up on the first GetString call.
			ResourceManager resourceManager = new ResourceManager(resourceName, assembly);
			
			if (!CachedResourceManager.ContainsKey(resourceName)) {
				CachedResourceManager.Add(resourceName, new Dictionary<Assembly, ResourceManager>());
			}
			CachedResourceManager[resourceName].Add(assembly, resourceManager);
			return resourceManager;
		}
	}
}
namespace Soldevan.StickWriter.ComponentModel{
    /// <summary>
    /// プロパティを非表示にするかを指定します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property ,AllowMultiple=false, Inherited=true)]
    public sealed class InvisiblePropertyAttribute : Attribute
    {
        /// <summary>
        /// Defaults to false, so applying the attribute without arguments leaves IsInvisible false
        /// unless the named argument sets it.
        /// </summary>
        private bool isInvisible = false;
		/// <summary>
		/// 非表示か
		/// </summary>
        public bool IsInvisible {
            get {
                return isInvisible;
            }
            set {
                isInvisible = value;
            }
        }
		
		
		
      	/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
        public InvisiblePropertyAttribute()
        {
        }
		
		/// <summary>
		/// 非表示かを与えるコンストラクタ
		/// </summary>
		/// <param name="isInvisible">true:非表示, false:表示</param>
        public InvisiblePropertyAttribute(bool isInvisible)
        {
            this.isInvisible = isInvisible;
        }
    }
}
