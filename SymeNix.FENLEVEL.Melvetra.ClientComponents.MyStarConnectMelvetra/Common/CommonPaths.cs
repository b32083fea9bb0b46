/*
 * Exposes Windows special folders as static, stateless properties. Most are one-line wrappers
 * around Environment.GetFolderPath for the all-users folders. CommonApplicationData is different:
 * it builds its own folder and creates it, and ApplicationPaths uses it as the root of its
 * settings folders.
 */
using System;
using System.IO;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Common
{
    public static class CommonPaths
    {
        public static string CommonStartMenu
        {
            get {
                // Each getter asks the system again on every read; nothing is cached.
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu);
                                }
        }
        public static string CommonPrograms
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms);
            }

        }
        public static string CommonStartup
        {
            get
            {
                return Environment.GetFolderPath(
                  Environment.SpecialFolder.CommonStartup);
            }
        }
        public static string CommonDesktopDirectory
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
            }
        }
        /// <summary>
        /// Despite the name, this is built on the per-user local application data folder, not the
        /// all-users one, and has a "SymeNix" subfolder added. Each read creates the folder if it
        /// does not exist.
        /// </summary>
        public static string CommonApplicationData
        {
            get {
                string path;

                // Every other property asks for a Common* folder, but this one asks for
                // LocalApplicationData, so the result is different for each Windows user.
                path =  Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
             string sSuffisso;
            // Checks the last character so a separator is added only when it is missing. An empty
            // folder path would make Substring throw here.
            if (path.Substring(path.Length - 1, 1) == "\\")
             {
                 sSuffisso = "";
             }
             else
             {
                 sSuffisso = "\\";
             }
             // Example: "C:\Data" becomes "C:\Data\SymeNix\", and so does "C:\Data\". The result
             // always ends in a backslash.
             path = path + sSuffisso + "SymeNix\\" ;
 
             if (!Directory.Exists(path))
             {
                 Directory.CreateDirectory(path);
             }

            return path;
            }
        }
        public static string CommonProgramFiles
        {
                  get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            }
        }
        public static string CommonProgramFilesX86
        {
                      get
            {
                // Returns the 32-bit common program files folder, which can differ from
                // CommonProgramFiles on a 64-bit system.
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86);
            }
        }
        public static string CommonTemplates
        {
            get
            {
                return Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonTemplates);
            }

        }
        public static string CommonDocuments
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments); }

        }
        public static string CommonAdminTools
        {
                        // Like the other wrappers, this simply returns whatever GetFolderPath
                        // gives for this folder on the current system.
                        get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonAdminTools); }
        }
        public static string CommonMusic
        {
                        get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonMusic); }
        }
        public static string CommonPictures
        {
                        get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonPictures); }
        }
        public static string CommonVideos
        {
                        get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonVideos); }
        }
        public static string CommonOemLinks
        {
                        get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonOemLinks); }
        }

    }
}
