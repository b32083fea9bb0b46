/*
 * Builds the company, application and per-user settings folder paths under
 * CommonPaths.CommonApplicationData and creates those folders on disk. Each path property is
 * recomputed on every read from the one before it, so reading any of them also runs
 * CommonApplicationData, which creates its own base folder. CheckPaths creates the company and
 * application folders and turns any failure into a ThrownException. UserSettingsPath needs a
 * logged user from Instances.Instance and creates that user's folder before returning it.
 */
using System;
using System.IO;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Common
{
    public static class ApplicationPaths
    {
        public static void CheckPaths()
        {
            try
            {
                CreateCommonFolders();
            }
            catch (Exception ex)
            {
                // Keeps the original exception as the inner exception, so the underlying I/O or
                // access error stays available to the caller.
                throw new ThrownException("Errore durante la creazione delle path di sistema", ex);
            }


        }
        public static string ApplicationPath
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        public static string CompanySettingsPath
        {
            // Path.Combine adds no separator of its own here because CommonApplicationData already
            // ends in a backslash, giving for example "C:\Data\SymeNix\" plus CompanyName.
            get
            { return Path.Combine(CommonPaths.CommonApplicationData, ApplicationSettings.CompanyName); }
        }

        public static string ApplicationSettingsPath
        {
            get
            {
                return Path.Combine( CompanySettingsPath,  ApplicationSettings.ShortApplicationName);
            }
        }

        public static string UserSettingsPath
        {
            get
            {
                // The null check must come before CreateUserFolder, which reads LoggedUser.Login
                // without checking for null.
                if (SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances.Instance.LoggedUser == null)
                    throw new ThrownException("Utente non loggato");

                // Every read creates the folder, so callers can write files into the returned path
                // straight away.
                CreateUserFolder();
                return Path.Combine(ApplicationSettingsPath, SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances.Instance.LoggedUser.Login);
            }

        }

        private static void CreateUserFolder()
        {
            // Precondition: LoggedUser is not null; the only caller here, UserSettingsPath, checks
            // this first.
            string selectedUserPath = Path.Combine(ApplicationSettingsPath, SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances.Instance.LoggedUser.Login);
            if (!Directory.Exists(selectedUserPath))
            {
                Directory.CreateDirectory(selectedUserPath);
            }
        }


        private static void CreateCommonFolders()
        {
            // Each Exists check reads the path property again, and each read rebuilds the base
            // path.
            if (!Directory.Exists(CompanySettingsPath))
            {
                                Directory.CreateDirectory(CompanySettingsPath);
            }
            if (!Directory.Exists(ApplicationSettingsPath))
            {
                Directory.CreateDirectory(ApplicationSettingsPath);
            }
           
        }
    }
}
