/*
 * Exposes the entry assembly's GuidAttribute value as text, or an empty string when that assembly
 * declares none.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PinPointScan
{
  public static class ProgramInfo
  {
    public static string AssemblyGuid
    {
      get
      {
        object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
        if (attributes.Length == 0)
        {
          return String.Empty;
        }
        return ((GuidAttribute)attributes[0]).Value;
      }
    }
  }
}
