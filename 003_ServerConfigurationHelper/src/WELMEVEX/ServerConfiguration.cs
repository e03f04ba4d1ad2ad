/*
 * Defines the shape of servers.xml as XmlSerializer reads and writes it: top-level settings plus a
 * list of server instances. Each instance raises change notifications when its name, description
 * or port is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WELMEVEX
{
  [Serializable]
  public class ServerConfiguration
  {
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create the object while
    /// reading.
    /// </summary>
    public ServerConfiguration() { }
    public string DefaultServer { get; set; }
    public string CIU { get; set; }
    public string Version { get; set; }
    public string PcdbVersion { get; set; }
    public bool IsRestEnabled { get; set; }
    public int RestPort { get; set; }
    public string Plan { get; set; }
    public List<ServerInstance> Servers { get; set; }
    public int SqlCommandTimeout { get; set; }
  }

  [Serializable]
  public class ServerInstance : INotifyPropertyChanged
  {
    /// <summary>
    /// Left out of the XML, so the value exists only in memory and is reassigned on each load.
    /// </summary>
    [XmlIgnore]
    public Guid Id { get; set; }

    string name;
    /// <summary>
    /// PropertyChanged is raised on every set, even when the value does not change.
    /// </summary>
    public string Name { get { return name; } set { name = value; OnPropertyChanged("Name"); } }

    string desc;
    public string Description { get { return desc; } set { desc = value; OnPropertyChanged("Description"); } }

    int port;
    public int Port { get { return port; } set { port = value; OnPropertyChanged("Port"); } }

    public override string ToString()
    {
      return Name;
    }

    protected void OnPropertyChanged(string propertyName)
    {
      // Copying the handler first means an unsubscribe between the null check and the call cannot
      // cause a null invocation.
      var handler = PropertyChanged;
      if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));

    }

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion    
  }

}
