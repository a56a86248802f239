/*
 * Bundles the SET file, the parameter file and the property holder of one setup so they can be
 * passed around together. All three are set once by the constructor and exposed read-only.
 */
namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// Summary description for SetupInfo.
	/// </summary>
	internal class SetupInfo
	{
		private SETFile setFile;

		private AbstractParameterFile prmFile;

		private PropertyHolder propertyHolder;

		public SETFile SETFile
		{
			get 
			{
				return this.setFile;
			}
		}

		public AbstractParameterFile PRMFile
		{
			get
			{
				return this.prmFile;
			}
		}

		public PropertyHolder PropertyHolder
		{
			get
			{
				return this.propertyHolder;
			}
		}

		/// <summary>
		/// Stores the three references as given, without null checks.
		/// </summary>
		public SetupInfo( SETFile setFile, AbstractParameterFile prmFile, PropertyHolder propertyHolder )
		{
			this.setFile			= setFile;
			this.prmFile			= prmFile;
			this.propertyHolder		= propertyHolder;
		}
	}
}
