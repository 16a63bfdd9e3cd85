/*
 * Copies legacy connection settings from the current user's registry into the connection store and
 * then asks the connection service to refresh. The import runs only when the service exists and
 * holds no connections, and only after the user agrees. Each legacy subkey becomes a destination
 * subkey of the same name. Any error is traced and swallowed.
 */
using System;
using System.Globalization;
using Devart.DbForge;
using Devart.DbForge.Oracle;
using Devart.Shell;
using Constants=Devart.DbForge.Constants;
using Microsoft.Win32;

namespace OracleImport
{
  /// <summary>
  /// Imports connections saved by oradeveloper.
  /// </summary>
  internal static class OracleConnectionImporter
  {

    /// <summary>
    /// Tries to import connections from oradeveloper
    /// </summary>
    public static void ImportOldConnections()
    {
      IDataConnectionService cs = ServiceManager.GetService<IDataConnectionService>();
      // An empty service is the only trigger, so once any connection exists the import is never
      // offered again.
      if (cs != null && cs.Count == 0)
      {
        try
        {
          RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\JallaRel\OraDeveloper\Connections");
          if (key == null)
            return;
          try
          {
            if (key.SubKeyCount > 0)
            {
              if (ServiceManager.Messages.AskQuestion(null, OracleSR.AskImportOldConnections))
              {
                foreach (string subkey in key.GetSubKeyNames())
                {
                  CopyConnection(key, subkey);
                }
                cs.StartRefresh(null);
              }
            }
          }
          finally
          {
            key.Close();
          }
        }
        catch (Exception ex)
        {
          // An error ends the import after tracing; subkeys copied before it stay in place.
          ServiceManager.TraceException(null, ex);
        }
      }
    }

    /// <summary>
    /// Copies oradeveloper connection settings to new Dac
    /// </summary>
    private static void CopyConnection(RegistryKey parentKey, string subkey)
    {
      RegistryKey oldConnectionSet = parentKey.OpenSubKey(subkey);
      if (oldConnectionSet != null)
      {
        try
        {
          // CreateSubKey opens an existing key of the same name, so a rerun overwrites matching
          // values instead of adding a second entry.
          RegistryKey newConnectionSet =
            Registry.CurrentUser.CreateSubKey(@"Software\Devart\dbForge Common Settings\Connections\Oracle\" + subkey);
          foreach (string valueName in oldConnectionSet.GetValueNames())
          {
            object val = oldConnectionSet.GetValue(valueName);
            // The value named Database, matched case-insensitively, is replaced by the provider id
            // GUID in braced "B" form; all other values are copied unchanged.
            if (String.Compare(valueName, "Database", true, CultureInfo.InvariantCulture) == 0)
            {
              // substitue database name with adonets providers guid
              val = Constants.OracleProviderId.ToString("B");
            }
            newConnectionSet.SetValue(valueName, val);
          }

          newConnectionSet.SetValue("ModifyDate", DateTime.Now.ToString(CultureInfo.InvariantCulture));
          // Each copy gets a fresh Id, and the timestamp uses the invariant culture so its format
          // does not depend on the user's locale.
          newConnectionSet.SetValue("Id", Guid.NewGuid().ToString("B"));
          newConnectionSet.Close();
        }
        finally
        {
          oldConnectionSet.Close();
        }
      }
    }
  }
}
