/*
 * Finds servers.xml, reads and writes it as a WELMEVEX.ServerConfiguration through XmlSerializer,
 * reads per-filter versions from a filters.xml in the same folder, and maps binding names to WCF
 * Binding objects. GetServers and SaveServers both resolve the file through GetConfigPath, which
 * tries a fixed list of folders in order and throws if none holds the file. GetFilterVersion
 * derives its own path from that same result. The binding lookup touches no files and stands apart
 * from the rest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web.Hosting;
using System.Xml;
using System.Xml.Serialization;
using ServerConfigurationHelper.Properties;

namespace ServerConfigurationHelper
{
  public static class ConfigurationHelper
  {
    public static WELMEVEX.ServerConfiguration GetServers()
    {
      var path = GetConfigPath();
      // The else branch builds a one-instance configuration from the Settings defaults, using
      // DefaultServer both as the default server and as the instance name.
      if (File.Exists(path))
      {
        var serializer = XmlSerializer.FromTypes(new Type[] { typeof(WELMEVEX.ServerConfiguration) })[0];
        // FileShare.ReadWrite lets the file be opened even while another process has it open for
        // writing.
        using (var fileReader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
          var config = (WELMEVEX.ServerConfiguration)serializer.Deserialize(fileReader);
          fileReader.Close();

          // Id is XmlIgnore, so it never comes from the file; each load hands out fresh Guids, and
          // an Id only matches within one loaded configuration.
          foreach (var instance in config.Servers)
            instance.Id = Guid.NewGuid();

          if (config.Version != null)
          {
            var splitVersion = config.Version.Split('.');
            config.Version = $"{splitVersion[0]}.{splitVersion[1]}.{splitVersion[2]}";
          }

          return config;
        }
      }
      else
      {
        return new WELMEVEX.ServerConfiguration
        {
          DefaultServer = Settings.Default.DefaultServer,
          RestPort = Settings.Default.DefaultRestPort,
          Servers = new List<WELMEVEX.ServerInstance>() { new WELMEVEX.ServerInstance()
          {
            Id = Guid.NewGuid(),
            Name = Settings.Default.DefaultServer,
            Description = Settings.Default.DefaultInstanceDescription,
            Port = Settings.Default.DefaultPort
          }}
        };
      }
    }

    public static void SaveServers(WELMEVEX.ServerConfiguration config)
    {
      var path = GetConfigPath();
      var serializer = XmlSerializer.FromTypes(new Type[] { typeof(WELMEVEX.ServerConfiguration) })[0];
      // FileMode.Create replaces any existing file, so config must carry every value that should
      // survive, not just the changed ones.
      using (var fileWriter = new FileStream(path, FileMode.Create))
      {
        serializer.Serialize(fileWriter, config);
        fileWriter.Close();
      }
    }

    public static Version GetFilterVersion(string filterCode)
    {
      Version version = null;

      string filterConfigPath = GetConfigPath();

      // Rework filter config path to legacy file location.
      filterConfigPath = filterConfigPath.Replace("servers.xml", "filters.xml");

      if (File.Exists(filterConfigPath))
      {
        var configDoc = new XmlDocument();
        configDoc.Load(filterConfigPath);

        // Reads the root's child named after the code, e.g. code "ABC" reads the element
        // ABC_Version, whose text must parse as a Version such as "2.1.0".
        var element = configDoc.DocumentElement[filterCode + "_Version"];
        Version temp;
        if (element != null && Version.TryParse(element.InnerText, out temp))
        {
          version = temp;
        }
      }

      // A missing file, a missing element and unparsable text all end in this same exception.
      if (version == null)
      {
        throw new Exception("Unable to get version for filter code " + filterCode);
      }

      return version;
    }

    private static string GetConfigPath()
    {
      // Each tried path is collected so the exception can list them all, one per line.
      var searchPaths = new List<string>();
      var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "servers.xml");
      searchPaths.Add(path);
      if (!File.Exists(path))
      {
        // Outside an ASP.NET host ApplicationPhysicalPath is null, so this becomes a relative
        // bin\servers.xml resolved against the current directory.
        path = Path.Combine(HostingEnvironment.ApplicationPhysicalPath ?? string.Empty, "bin", "servers.xml");
        searchPaths.Add(path);
        if (!File.Exists(path))
        {
          // Checks the folder above the assembly's own folder, then the assembly's folder itself,
          // before the per-user application data folder.
          path = Path.Combine(new FileInfo(typeof(ConfigurationHelper).Assembly.Location).Directory.FullName, "..", "servers.xml");
          searchPaths.Add(path);
          if (!File.Exists(path))
          {
            path = Path.Combine(new FileInfo(typeof(ConfigurationHelper).Assembly.Location).Directory.FullName, "servers.xml");
            searchPaths.Add(path);
            if (!File.Exists(path))
            {
              path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), 
                "GalvitixX", "servers.xml");
              searchPaths.Add(path);
              if (!File.Exists(path))
                throw new Exception(string.Format("servers.xml not found. Searched: {0}", string.Join("\r\n", searchPaths)));
            }
          }
        }
      }
      return path;
    }


    public static Binding GetBinding(string binding, string bindingConfiguration)
    {
      // Names match case-insensitively, and bindingConfiguration is passed as the name of the
      // configuration to load; an unknown binding name returns null rather than throwing.
      if (binding.Equals("CustomBinding", StringComparison.OrdinalIgnoreCase))
        return new CustomBinding(bindingConfiguration);

      if (binding.Equals("BasicHttpBinding", StringComparison.OrdinalIgnoreCase))
      {
        // Only this binding and WSHttpBinding accept an empty configuration name, falling back to
        // their parameterless constructors.
        if (bindingConfiguration != String.Empty)
          return new BasicHttpBinding(bindingConfiguration);
        else
          return new BasicHttpBinding();
      }

      if (binding.Equals("NetMsmqBinding", StringComparison.OrdinalIgnoreCase))
        return new NetMsmqBinding(bindingConfiguration);

      if (binding.Equals("NetNamedPipeBinding", StringComparison.OrdinalIgnoreCase))
        return new NetNamedPipeBinding(bindingConfiguration);

      if (binding.Equals("NetPeerTcpBinding", StringComparison.OrdinalIgnoreCase))
        return new NetPeerTcpBinding(bindingConfiguration);

      if (binding.Equals("NetTcpBinding", StringComparison.OrdinalIgnoreCase))
        return new NetTcpBinding(bindingConfiguration);

      if (binding.Equals("WSDualHttpBinding", StringComparison.OrdinalIgnoreCase))
        return new WSDualHttpBinding(bindingConfiguration);

      if (binding.Equals("WSHttpBinding", StringComparison.OrdinalIgnoreCase))
      {
        if (bindingConfiguration != String.Empty)
          return new WSHttpBinding(bindingConfiguration);
        else
          return new WSHttpBinding();
      }

      if (binding.Equals("WSFederationHttpBinding", StringComparison.OrdinalIgnoreCase))
        return new WSFederationHttpBinding(bindingConfiguration);

      return null;
    }    
  }
}
