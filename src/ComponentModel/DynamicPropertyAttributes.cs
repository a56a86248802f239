using System;

namespace Soldevan.StickWriter.ComponentModel
{
	/*
		This class is used to simplify ICustomTypeDescriptor implementations, so that developers
		don't have to write a wrapper for each PropertyDescriptor. It serves to hold the
		meta-information about a property - its name, category, description, display name,
		default value and order. Separating these attributes from PropertyDescriptor
		implementations allows you to reuse metadata and combine it with custom
		PropertyDescriptor wrappers.
	*/
	public class DynamicPropertyAttributes : IComparable
	{		
		private string category;
		private object defaultValue;
		private string description;
		private string displayName;
		private bool isBrowsable;
		private bool isReadOnly;
		private string name;
		private int order;

		public string Category
		{
			get { return this.category; }
			set { this.category = value; }
		}

		public object DefaultValue
		{
			get { return this.defaultValue; }
			set { this.defaultValue = value; }
		}

		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		public string DisplayName
		{
			get { return this.displayName; }
			set { this.displayName = value; }
		}

		public bool IsBrowsable
		{
			get { return this.isBrowsable; }
			set { this.isBrowsable = value; }
		}

		public bool IsReadOnly
		{
			get { return this.isReadOnly; }
			set { this.isReadOnly = value; }
		}

		// This property remains read-only, since it has to be passed to the constructor
		public string Name
		{
			get { return this.name; }
		}

		public int Order
		{
			get { return this.order; }
			set { this.order = value; }
		}

		/// <summary>
		/// Name is fixed at construction; there is no setter.
		/// </summary>
		public DynamicPropertyAttributes(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// DefaultValue is not compared. A non-DynamicPropertyAttributes argument, including null,
		/// falls back to reference equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			DynamicPropertyAttributes o = obj as DynamicPropertyAttributes;
			if (o == null)
				return base.Equals (obj);
			else
			{
				if (this.category == o.category &&
					this.displayName == o.displayName &&
					this.description == o.description  &&
					this.isReadOnly == o.isReadOnly &&
					this.isBrowsable == o.isBrowsable &&
					this.name == o.name &&
					this.order == o.order)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Equal instances share name and order, so they hash alike. A null name throws here, and
		/// changing Order changes the hash of an instance already stored in a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			return this.Name.GetHashCode() + this.order;
		}

		#region equality/inequality and compare operator overloads

		public static bool operator==(DynamicPropertyAttributes object1, DynamicPropertyAttributes object2)
		{
			// The cast to object keeps the null test from calling this operator again; a null left
			// side equals only a null right side.
			if ((object)object1 == null)
				return Object.Equals (object1, object2);
			else
				return object1.Equals (object2);
		}

		public static bool operator!=(DynamicPropertyAttributes object1, DynamicPropertyAttributes object2)
		{
			return object1 == object2 ? false : true;
		}

		public static bool operator>(DynamicPropertyAttributes object1, DynamicPropertyAttributes object2)
		{
			// This == is the overload above, which is true for null.
			if (object1 == null)
				throw new ArgumentNullException ("object1");
			if (object2 == null)
				throw new ArgumentNullException ("object2");

			return (object1.CompareTo (object2) > 0);
		}

		public static bool operator<(DynamicPropertyAttributes object1, DynamicPropertyAttributes object2)
		{
			if (object1 == null)
				throw new ArgumentNullException ("object1");
			if (object2 == null)
				throw new ArgumentNullException ("object2");

			return (object1.CompareTo (object2) < 0);
		}

		#endregion

		#region IComparable interface - to enable sorting arrays and collection classes

		/// <summary>
		/// Sorts ascending by Order, ties broken by DisplayName with a culture-sensitive
		/// String.Compare; any other argument, including null, returns 1.
		/// </summary>
		public int CompareTo (object obj)
		{
			DynamicPropertyAttributes o = obj as DynamicPropertyAttributes;
			if (o == null)
				return 1;
			if (order == o.order)
				return String.Compare (displayName, o.displayName);
			// Equal orders returned above, so this acts as >.
			if (order >= o.order)
				return 1;
			else
				return -1;
		}

		#endregion

	}
}
