using System.IO;

namespace Soldevan.StickWriter.IO
{
	/// <summary>
	/// A class inherited by various file accesses of StickWriter
	/// </summary>
	internal abstract class AbstractFile
	{
		#region	Abstract Methods
		/// <summary>
		///	Loads a file
		/// </summary>
		public abstract int Load();
		
		/// <summary>
		/// Saves a file
		/// </summary>
		public abstract int Save();

		/// <summary>
		/// Releases the resources of this file
		/// </summary>
		public abstract void Dispose();
		#endregion


		#region	Properties "Public"
		/// <summary>
		/// Pathname. Required for inherited classes
		/// </summary>
		public string	FilePath    { get; private set; }

		/// <summary>
		///		Gets only the filename
		/// </summary>
		public string	FileName
		{
			// These path properties return whatever System.IO.Path gives for FilePath. They do not
			// check whether the file exists.
			get{ return  System.IO.Path.GetFileName(FilePath); }
		}

		/// <summary>
		/// Gets only the filename not including the extension
		/// </summary>
		public string	FileNameWithoutExtensions
		{
			get{ return  System.IO.Path.GetFileNameWithoutExtension(FilePath); }
		}

		/// <summary>
		/// Gets only the directory
		/// </summary>
		public string	DirectoryPath
		{
			get{ return  System.IO.Path.GetDirectoryName(FilePath); }
		}

		/// <summary>
		///		Checks whether the file is in the specified path
		/// </summary>
		public bool	IsExistFile  
		{
			// File.Exists returns false for an invalid path and for a path that cannot be
			// accessed. In those cases Delete skips the deletion and returns 0.
			get{ return  System.IO.File.Exists(FilePath); }
		}
		#endregion




		#region	Constructor
		/// <summary>
		///		Constructor. Initialize the file path
		/// </summary>
		public AbstractFile(string path)
		{
			FilePath = path;
		}
		#endregion



		#region	Methods
		/// <summary>
		/// Deletes a file
		/// </summary>
		public virtual int Delete()
		{
			// 0 is returned both when the file was deleted and when there was no file to delete.
			// -1 means deletion failed.
			int ret = 0;

			if(IsExistFile)
			{
				// Every exception from File.Delete is turned into -1, so callers must check the
				// return value rather than catch.
				try
				{
					//======= Deletes a file
					File.Delete(FilePath);
				}
				catch
				{
					ret = -1;
				}
			}

			return ret;
		}
		#endregion

	}
}
