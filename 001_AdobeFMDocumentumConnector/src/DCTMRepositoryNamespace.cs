using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Context;
using Emc.Documentum.FS.DataModel.Core.Content;
using Emc.Documentum.FS.DataModel.Core.Profiles;
using Emc.Documentum.FS.Runtime;
using Emc.Documentum.FS.Runtime.Context;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// The root namespace description
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class DCTMRepositoryNamespace: IDCTMRepositoryNamespace
    {

        #region Public Methods
        /// <summary>
        /// Default constructor
        /// </summary>
        public DCTMRepositoryNamespace()
        {
			System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolver);
        }

        /// <summary>
        /// Method to intialize the DFS SDK installation path
        /// </summary>
        /// <param name="strDFSSDKPath"></param>
        public void Init(string strDFSSDKPath)
        {
            sm_strDFSSDKPath = strDFSSDKPath;
        }

        /// <summary>
        /// Method to return repository instance
        /// </summary>
        /// <param name="strRepositoryName"></param>
        /// <param name="strUserLoginName"></param>
        /// <param name="strPassword"></param>
        /// <param name="dctmRepPreference"></param>
        /// <returns></returns>
        public IDCTMRepository GetRepository(string strRepositoryName, String strUserLoginName, String strPassword, IDCTMRepositoryPreference dctmRepPreference)
        {
			try
			{
				DCTMRepository dctmRepository = null;
				dctmRepPreference.DFSSDKPath = sm_strDFSSDKPath;
				
				if ((strRepositoryName == null) || (strRepositoryName.Length == 0) || (strUserLoginName == null) || (strUserLoginName.Length == 0)) 
				{
					throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
				}

				SetupDCTMRepContext(strRepositoryName, strUserLoginName, strPassword, dctmRepPreference);
				dctmRepository = new DCTMRepository(new DCTMRepContextInfo(strRepositoryName, strUserLoginName, strPassword, m_objIServiceContext),
					dctmRepPreference);
					
				dctmRepository.Init();						
				return dctmRepository;
			}
			catch( Exception e ){
				throw e.InnerException == null ? e : e.InnerException;
			}
		}
        #endregion

        #region Private Members
        /// <summary>
        /// Method to initialize DFS Service context
        /// </summary>
        /// <param name="strRepositoryName"></param>
        /// <param name="strUserName"></param>
        /// <param name="strPassword"></param>
        /// <param name="dctmRepPreference"></param>
        private void SetupDCTMRepContext(String strRepositoryName, String strUserName, String strPassword, IDCTMRepositoryPreference dctmRepPreference)
        {
			ContentTransferProfile profile;
			
			if (m_objIServiceContext == null)
			{
				profile = new ContentTransferProfile();
				profile.TransferMode = ContentTransferMode.MTOM;
				m_objIServiceContext = ContextFactory.Instance.NewContext();
				m_objIServiceContext.SetProfile(profile);
			}						

			RepositoryIdentity repId = GetRepositoryConnectionIdentity(strRepositoryName);
			if ((repId != null) && !strUserName.Equals(repId.UserName))
			{
				throw new DCTMException(DCTM_ERROR.FAILURE, "");
			}
            
			m_objIServiceContext.AddIdentity(new RepositoryIdentity(strRepositoryName, strUserName, strPassword, null));			
			
			string strLocale = "";
			switch (dctmRepPreference.Locale)
			{
				case DCTM_LOCALE.EN:
					strLocale = "en";
					break;
				case DCTM_LOCALE.JP:
					strLocale = "ja";
					break;
				case DCTM_LOCALE.FR:
					strLocale = "fr";
					break;
				case DCTM_LOCALE.DE:
					strLocale = "de";
					break;
				default:
					strLocale = "en";
					break;
			}
			m_objIServiceContext.SetLocale(strLocale);
		}
		
		/// <summary>
		/// Method to determine if Repository Connection is present already in DFS Service context
		/// </summary>
		/// <param name="strRepositoryName"></param>
		/// <returns></returns>
		private RepositoryIdentity GetRepositoryConnectionIdentity(String strRepositoryName)
		{
			IEnumerator enumIdentities = m_objIServiceContext.GetIdentities();
			while (enumIdentities.MoveNext()) 
			{
				RepositoryIdentity repId = (RepositoryIdentity) enumIdentities.Current;
				if (repId.RepositoryName.Equals(strRepositoryName, StringComparison.CurrentCultureIgnoreCase))
				{
					return repId;
				}
			}
			return null;
		}

        /// <summary>
        /// Resolver delegate to identify the managed dotnet assemblies used to implement DFS SDK based Documentum connector.
		/// This method is only invoked for Managed DFS SDK on .NET platform
        /// </summary>
        /// <param name="sender"></param>
		/// <param name="argsRequested"></param>
        /// <returns></returns>      
        private static Assembly AssemblyResolver(object sender, ResolveEventArgs argsRequested)
        {
            Assembly assembly = null;
			if (!string.IsNullOrEmpty(sm_strDFSSDKPath))
			{				
				string strAssemblyToResolve = argsRequested.Name;
                string[] infos = strAssemblyToResolve.Split(',');

                string strManagedAssemblyPath = sm_strDFSSDKPath;
                strManagedAssemblyPath += sm_strDFSSDKPath.EndsWith("\\") ? "lib\\dotnet\\" : "\\lib\\dotnet\\";				
                strManagedAssemblyPath += infos[0];
                strManagedAssemblyPath += ".dll";

				if (System.IO.File.Exists(strManagedAssemblyPath))
					assembly = Assembly.LoadFrom(strManagedAssemblyPath);
			}
            return assembly;
		}

	    /// <summary>
        /// DFS Service Context
        /// </summary>
        private IServiceContext m_objIServiceContext = null;
		
        /// <summary>
        /// DFS SDK installation path configured within current Connector session
        /// </summary>
        private static string sm_strDFSSDKPath;
        #endregion
    }		
}
