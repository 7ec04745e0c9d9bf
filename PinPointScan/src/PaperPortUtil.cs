/*
 * Finds PaperPort through its registry install key and can create a ready-made application
 * workflow that opens scans in it. GetPPTpath is the only source of the executable path, and both
 * IsPaperPortInstall and CreatePPTWkf treat its empty-string result as not installed.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace PinPointScan
{
    public static class PaperPortUtil
    {
        /// <summary>
        /// True whenever the registry lookup yields a path; the executable itself is not checked on
        /// disk.
        /// </summary>
        public static Boolean IsPaperPortInstall()
        {
            if (String.IsNullOrEmpty(GetPPTpath()))
            {
                return false;
            }
            return true;
        }

        // returns the PaperPort executable path, or an empty string if it is not installed
        public static String GetPPTpath()
        {
            try
            {
                // Opened read-only under HKEY_LOCAL_MACHINE; if the key is missing, the method
                // falls through to the empty string.
                RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\ScanSoft\PaperPort", false);
                if (reg != null)
                {
                    // If InstallPath is absent, the cast yields null and Path.Combine throws,
                    // which the catch turns into an empty string; nothing checks that the exe
                    // exists.
                    String pptPath = (String)reg.GetValue("InstallPath");
                    String pptExePath = Path.Combine(pptPath, "PaprPort.exe");
                    reg.Close();
                    return pptExePath;
                }
            }
            catch (Exception)
            {
            }
            return String.Empty;
        }

        /// <summary>
        /// paperport becomes the workflow name. Returns false without writing when PaperPort is not
        /// found, or when building or saving the workflow throws; the workflow is fixed to colour
        /// PDF, automatic file names and sub-folder browsing, pointing at the executable path from
        /// the registry.
        /// </summary>
        public static Boolean CreatePPTWkf(String paperport)
        {
            try
            {
                String pptPath = GetPPTpath();
                if (String.IsNullOrEmpty(pptPath))
                {
                    return false;
                }

                Workflow wkf = new Workflow();
                wkf.setName(paperport);
                wkf.setBrowseFolders(true);
                wkf.setPromptFileName(false);
                wkf.setColor(true);
                wkf.setDesktop(false);
                wkf.setPaperport(true);
                wkf.setType(Workflow.TYPE_APP);
                wkf.setAppPath(pptPath);

                wkf.createXML();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
