using System;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// Signature の概要の説明です。
	/// </summary>
	public struct Signature
	{
		private byte[]		signature; 
		private uint			memorySize; 
		private ushort			block;
		private byte			parameterBlockNumber;
		private string			deviceName;
		private uint			deviceFirmWareVersion1;
		private uint			deviceFirmWareVersion2;
		private uint			deviceFirmWareVersion3;
		private uint			deviceFirmWareVersion4;
		private ushort			memoryBlockTableOffset; 


		public byte[] SIG
		{
			get { return signature; }
			set { signature = value; }
		}
 
		public uint MEMSIZE
		{
			get { return memorySize; }
			set { memorySize = value; }
		}

		public ushort BLOCK
		{
			get { return block; }
			set { block = value; }
		}

		public byte PRMB
		{
			get { return parameterBlockNumber; }
			set { parameterBlockNumber = value; }
		}

		public string DEVNAME
		{
			get { return deviceName; }
			set { deviceName = value; }
		}

		public uint DFWV1
		{
			get { return deviceFirmWareVersion1; }
			set { deviceFirmWareVersion1 = value; }
		}

		public uint DFWV2
		{
			get { return deviceFirmWareVersion2; }
			set { deviceFirmWareVersion2 = value; }
		}

		public uint DFWV3
		{
			get { return deviceFirmWareVersion3; }
			set { deviceFirmWareVersion3 = value; }
		} 

		public uint DFWV4
		{
			get { return deviceFirmWareVersion4; }
			set { deviceFirmWareVersion4 = value; }
		}

		public ushort MEMBO
		{
			get { return memoryBlockTableOffset; }
			set { memoryBlockTableOffset = value; }
		}

		/// <summary>
		/// Only the signature bytes, memory size and block are hashed, a subset of the fields
		/// Equals compares, so equal values still hash the same.
		/// </summary>
		public override int GetHashCode()
		{
			return System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(signature) ^ memorySize.GetHashCode() ^ block.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null || obj.GetType() != this.GetType() )
				return false;

			Signature signature = (Signature)obj;

			// SIG is compared by content, so two signatures with equal bytes in separate
			// arrays are equal; MEMBO takes no part in the comparison.
			if( System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(signature.SIG, this.SIG)
				&& signature.MEMSIZE == this.MEMSIZE
				&& signature.BLOCK == this.BLOCK
				&& signature.PRMB == this.PRMB
				&& signature.DEVNAME == this.DEVNAME
				&& signature.DFWV1 == this.DFWV1
				&& signature.DFWV2 == this.DFWV2
				&& signature.DFWV3 == this.DFWV3
				&& signature.DFWV4 == this.DFWV4 )
			{
				return true;
			}

			return false;
		}	

		/// <summary>
		/// Both operators delegate to Equals, so they share its content comparison of SIG.
		/// </summary>
		public static bool operator==( Signature object1 , Signature object2 )
		{
			if( object1.Equals(object2) )
			{
				return true;
			}

			return false;
		}

		public static bool operator!=( Signature object1 , Signature object2 )
		{
			if( object1.Equals(object2) )
			{
				return false;
			}

			return true;
		}
	}
}
