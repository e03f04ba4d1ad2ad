/*
 * Exposes the CIU, PcdbVersion, Plan and Version values stored in servers.xml as static
 * properties, plus the machine's account domain SID. All of them share one ServerConfiguration,
 * loaded lazily through ConfigurationHelper.GetServers on first use and kept for the life of the
 * process, and each value is also cached in its own field. Setters update both the cache and that
 * shared object, then rewrite the whole file through SaveServers. After the first read, changes
 * made to the file by others are not seen.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using WELMEVEX;

namespace ServerConfigurationHelper
{
  public static class LicensingHelper
  {
    #region helper class to get sid for interop

    /// <summary>
    /// Numbering starts at 1 so each member lines up with the native account-type value that
    /// LookupAccountName writes into peUse.
    /// </summary>
    enum SID_NAME_USE
    {
      SidTypeUser = 1,
      SidTypeGroup,
      SidTypeDomain,
      SidTypeAlias,
      SidTypeWellKnownGroup,
      SidTypeDeletedAccount,
      SidTypeInvalid,
      SidTypeUnknown,
      SidTypeComputer
    }

    [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    static extern bool LookupAccountName(
        string systemName,
        string accountName,
        byte[] sid,
        ref int sidLen,
        StringBuilder domainName,
        ref int domainNameLen,
        out SID_NAME_USE peUse);

    #endregion

    private static string ciu, pcdbVersion, plan, version;
    private static string sid;
    private static ServerConfiguration servers;

    public static string CIU {
      get
      {
        if (ciu == null) ciu = Servers.CIU;
        // The setter already stores upper case, but the getter upper-cases on every read too, so a
        // mixed-case value loaded from the file still comes back upper case.
        return ciu.ToUpper();
      } 
      set
      {
        ciu = Servers.CIU = value.ToUpper();
        ConfigurationHelper.SaveServers(Servers);
      }
    }

    public static string SID
    {
      get
      {
        if ( sid == null )
          sid = GetSID();
        return sid;
      }
    }

    private static string GetSID()
    {
      DirectoryEntry dirEntry = new DirectoryEntry(string.Format("WinNT://{0},Computer", Environment.MachineName));

      // Takes the first child of the local computer's WinNT directory entry; the account-domain
      // part of its SID is the account SID without its final relative id.
      var ourUser = dirEntry.Children
                          .Cast<DirectoryEntry>()
                          .First();

        var objectSID = (byte[])ourUser.InvokeGet("objectSID");

        var machineSid = new SecurityIdentifier(objectSID, 0);
        return machineSid.AccountDomainSid.ToString();
    }

    static SecurityIdentifier LookupAccountName(string systemName, string accountName, out string strDomainName, out SID_NAME_USE accountType)
    {
        int sidLength = 0;
        int domainLength = 0;

        // The first call, with null buffers, only reports the sizes needed; the second fills
        // buffers of those sizes. Any other outcome throws a Win32Exception built from the last
        // error.
        LookupAccountName(systemName, accountName, null, ref sidLength, null, ref domainLength, out accountType);
        var err = Marshal.GetLastWin32Error();
        if (err == 122)
        {
            var pSid = new byte[sidLength];
            var domainName = new StringBuilder(domainLength);

            if (LookupAccountName(systemName, accountName, pSid, ref sidLength, domainName, ref domainLength, out accountType))
            {
                strDomainName = domainName.ToString();
                return new SecurityIdentifier(pSid, 0);
            }
        }

        throw new Win32Exception();
    }



    public static string PcdbVersion
    {
      get
      {
        if (pcdbVersion == null)
        {
          pcdbVersion = Servers.PcdbVersion;

          if (string.IsNullOrEmpty(pcdbVersion))
          {
            pcdbVersion = "0.0.0.0";
          }
        }

        return pcdbVersion;
      }
      set
      {
        // An equal value skips the save, so repeated assignments do not rewrite servers.xml.
        if (pcdbVersion != value)
        {
          Servers.PcdbVersion = value;
          pcdbVersion = value;
          ConfigurationHelper.SaveServers(Servers);
        }
      }
    }

    public static string Plan
    {
      get
      {
        if (plan == null) plan = Servers.Plan;
        return plan;
      }
      set
      {
        if (plan != value)
        {
          Servers.Plan = value;
          plan = value;
          ConfigurationHelper.SaveServers(servers);
        }
      }
    }

    public static string Version
    {
      get
      {
        if (version == null)
        {
          version = Servers.Version;

          if (string.IsNullOrEmpty(version))
          {
            version = "0.0.0.0";
          }
        }

        return version;
      }
      set
      {
        if (version != value)
        {
          Servers.Version = value;
          version = value;
          ConfigurationHelper.SaveServers(Servers);
        }
      }
    }



    private static ServerConfiguration Servers {
      get
      {
        if (servers == null) servers = ConfigurationHelper.GetServers();
        return servers;
      }
    }
  }

}
