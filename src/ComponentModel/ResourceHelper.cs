using System;
using System.Reflection;
using System.Resources;
using System.Collections.Generic;


namespace Soldevan.StickWriter.ComponentModel
{
	/// <summary>
	/// Provides helper methods for dealing with resource (*.dll) files.
	/// </summary>
	/// <remarks>
	/// If you were to use a *.resx file directly within Visual Studio it would cause
	/// a line to be added to the *.Designer.cs file for each value in the *.resx file.
	/// The purpose of this class is to make it available to read values from the
	/// *.resx file directly without having to run "resgen" and create a dll file
	/// and without adding a line to the *.Designer.cs file.
	/// </remarks>
	internal class ResourceHelper
    {
        #region Member Variables

        private static ResourceHelper instance;
		/// <summary>Dictionary to contain the list of resources.</summary>
		/// <remarks>This is a cache so we won't have to look them up each time.</remarks>
        private Dictionary<string, ResourceManager> resourceManagerDictionary;

        #endregion Member Variables

        #region Public Properties

        /// <summary>
        /// Returns the shared instance of the helper. Makes sure only one is created.
        /// </summary>
        public static ResourceHelper Instance
        {
            get
            {
                // The first access creates the instance; every later access returns that same one.
                return instance ?? (instance = new ResourceHelper());
            }
        }

        #endregion Public Properties

        #region Constructors & Destructors

		/// <summary>
		/// Construct a new instance of a <see cref="ResourceHelper"/> class.
		/// </summary>
		/// <remarks>
		/// Private so other classes are unable to construct a <see cref="ResourceHelper"/> except
		/// through the <see cref="Instance"/> property of this class.
		/// </remarks>
        private ResourceHelper() 
        {
			resourceManagerDictionary = new Dictionary<string, ResourceManager>();
        }

        #endregion Constructors & Destructors

		#region Methods

		/// <summary>
		/// Returns a value from a resource (*.resx) that is compiled into a resource (*.dll) file.
		/// </summary>
		/// <param name="resourceName">The name of the resource (*.dll) file.</param>
		/// <param name="key">The name of the value to read from the resource.</param>
		/// <returns>A string that contains the value from the resource.</returns>
		/// <exception cref="ArgumentNullException"><i>resourceName</i> or <i>key</i> is <see langword="null"/>.</exception>
		/// <exception cref="System.Resources.MissingManifestResourceException">The <i>resourceName</i> is not valid.</exception>
		/// <remarks>
		/// If you were to use a *.resx file directly within Visual Studio it would cause
		/// a line to be added to the *.Designer.cs file for each value in the *.resx file.
		/// The purpose of this class is to make it available to read values from the
		/// *.resx file directly without having to run "resgen" and create a dll file
		/// and without adding a line to the *.Designer.cs file.
		/// </remarks>
		public string GetValue(string resourceName, string key)
		{
			// Every path that returns assigns value again, so this empty default never reaches the
			// caller.
			string value = string.Empty;

			try 
			{
				// A null resourceName throws ArgumentNullException here, before anything is
				// cached.
				if (containsResource(resourceName))
				{
					// GetString returns null, not an empty string, when the table has no such key.
					value = resourceManagerDictionary[resourceName].GetString(key);
				}
				else
				{
					// The manager is tied to this assembly, so resourceName must be the base name
					// of resources embedded here. A name that does not match only fails later, at
					// GetString, with MissingManifestResourceException.
					ResourceManager rm = new ResourceManager(resourceName, Assembly.GetExecutingAssembly());
					// The manager is cached before the first lookup. If that lookup throws, the
					// entry stays, and later calls reuse it instead of creating another.
					resourceManagerDictionary.Add(resourceName, rm);
					value = rm.GetString(key);
				}
			}
			catch (Exception)
			{
				// A bare throw keeps the original stack trace, so callers see the failure exactly
				// as raised.
				throw;
			}

			return value;
		}

		#endregion Methods

		#region Internal Methods

		/// <summary>
		/// Does the specified resource name exist in the dictionary of resources.
		/// </summary>
		/// <param name="resourceName">The name of the resource.</param>
		/// <returns><see langword="true"/> if <i>resourceName</i> is in the dictionary; otherwise, returns <see langword="false"/>.</returns>
		/// <remarks>This is done so each resource isn't looked up more than once.</remarks>
		private bool containsResource(string resourceName)
		{ return resourceManagerDictionary.ContainsKey(resourceName); }

		#endregion Internal Methods
    }
}
