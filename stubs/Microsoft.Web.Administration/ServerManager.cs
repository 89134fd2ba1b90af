// Stand-in for the IIS configuration API (Microsoft.Web.Administration.dll, which ships with IIS).
// Keeps everything in one applicationHost.config in the folder named by IIS_STANDIN_DIR.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// Dispose does nothing in this stub, while the library's ServerManager releases the
    /// configuration system it holds. Here all state lives in Doc and in the XML file.
    /// </summary>
    public sealed class ServerManager : IDisposable
    {
        internal readonly string FilePath;
        internal readonly XmlDocument Doc;
        // Pools whose AutoStart this instance set; their state is not taken back from the file on commit.
        internal readonly HashSet<XmlElement> AutoStartSet = new HashSet<XmlElement>();
        // The file as read, without the live state, to tell whether someone else changed it before a commit.
        private string snapshot;

        public ServerManager()
        {
            string dir = Environment.GetEnvironmentVariable("IIS_STANDIN_DIR");
            if (string.IsNullOrEmpty(dir))
            {
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "iis-standin");
            }
            FilePath = Path.Combine(dir, "applicationHost.config");
            Doc = LoadFile();
            snapshot = WithoutState(Doc);
        }

        private string WithoutState(XmlDocument doc)
        {
            XmlDocument copy = (XmlDocument)doc.Clone();
            foreach (XmlNode n in SitesElement(copy).ChildNodes)
            {
                (n as XmlElement)?.RemoveAttribute("serverAutoStart");
            }
            foreach (XmlNode n in PoolsElement(copy).ChildNodes)
            {
                (n as XmlElement)?.RemoveAttribute("autoStart");
            }
            return copy.OuterXml;
        }

        internal XmlDocument LoadFile()
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(FilePath))
            {
                doc.Load(FilePath);
            }
            else
            {
                doc.LoadXml("<configuration><system.applicationHost><applicationPools /><sites /></system.applicationHost></configuration>");
            }
            return doc;
        }

        internal void SaveFile(XmlDocument doc)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(FilePath, settings))
            {
                doc.Save(w);
            }
        }

        internal static XmlElement Child(XmlElement parent, string name, bool create)
        {
            foreach (XmlNode n in parent.ChildNodes)
            {
                if (n is XmlElement e && e.Name == name)
                {
                    return e;
                }
            }
            return create ? (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name)) : null;
        }

        internal static XmlElement Path2(XmlElement parent, string path, bool create)
        {
            foreach (string part in path.Split('/'))
            {
                if (parent == null)
                {
                    return null;
                }
                parent = Child(parent, part, create);
            }
            return parent;
        }

        internal static XmlElement FindByAttribute(XmlElement parent, string itemName, string attribute, string value)
        {
            if (parent != null && value != null)
            {
                foreach (XmlNode n in parent.ChildNodes)
                {
                    if (n is XmlElement e && e.Name == itemName && e.GetAttribute(attribute) == value)
                    {
                        return e;
                    }
                }
            }
            return null;
        }

        internal XmlElement SitesElement(XmlDocument doc) => Path2(doc.DocumentElement, "system.applicationHost/sites", true);

        internal XmlElement PoolsElement(XmlDocument doc) => Path2(doc.DocumentElement, "system.applicationHost/applicationPools", true);

        // Started/stopped is live state: it is read from and written to the file at once.
        internal string ReadState(bool site, string key, string attribute)
        {
            XmlDocument doc = LoadFile();
            XmlElement e = site ? FindByAttribute(SitesElement(doc), "site", "id", key) : FindByAttribute(PoolsElement(doc), "add", "name", key);
            if (e == null)
            {
                throw new InvalidOperationException("The object identifier does not represent a valid object.");
            }
            return e.GetAttribute(attribute);
        }

        internal void WriteState(bool site, string key, string attribute, bool started, XmlElement inMemory)
        {
            XmlDocument doc = LoadFile();
            XmlElement e = site ? FindByAttribute(SitesElement(doc), "site", "id", key) : FindByAttribute(PoolsElement(doc), "add", "name", key);
            if (e == null)
            {
                throw new InvalidOperationException("The object identifier does not represent a valid object.");
            }
            string value = started ? "true" : "false";
            e.SetAttribute(attribute, value);
            SaveFile(doc);
            inMemory.SetAttribute(attribute, value);
        }

        public SiteCollection Sites => new SiteCollection(this, SitesElement(Doc));

        public ApplicationPoolCollection ApplicationPools => new ApplicationPoolCollection(this, PoolsElement(Doc));

        // No worker processes run here.
        public WorkerProcessCollection WorkerProcesses => new WorkerProcessCollection(this, Doc.CreateElement("workerProcesses"));

        public Configuration GetApplicationHostConfiguration() => new Configuration(this);

        public void CommitChanges()
        {
            // As in IIS, a commit fails when the file changed since this instance read it; the live
            // state that other instances wrote meanwhile is kept.
            XmlDocument onDisk = LoadFile();
            if (WithoutState(onDisk) != snapshot)
            {
                throw new System.Runtime.InteropServices.COMException("Filename: " + FilePath + "\r\nError: Cannot commit configuration changes because the file has changed on disk");
            }
            foreach (XmlNode n in SitesElement(Doc).ChildNodes)
            {
                if (n is XmlElement e && e.Name == "site")
                {
                    XmlElement d = FindByAttribute(SitesElement(onDisk), "site", "id", e.GetAttribute("id"));
                    if (d != null && d.HasAttribute("serverAutoStart"))
                    {
                        e.SetAttribute("serverAutoStart", d.GetAttribute("serverAutoStart"));
                    }
                }
            }
            foreach (XmlNode n in PoolsElement(Doc).ChildNodes)
            {
                if (n is XmlElement e && e.Name == "add" && !AutoStartSet.Contains(e))
                {
                    XmlElement d = FindByAttribute(PoolsElement(onDisk), "add", "name", e.GetAttribute("name"));
                    if (d != null && d.HasAttribute("autoStart"))
                    {
                        e.SetAttribute("autoStart", d.GetAttribute("autoStart"));
                    }
                }
            }
            SaveFile(Doc);
            snapshot = WithoutState(LoadFile());
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// This stub has only Started and Stopped, with the library's values; the library's enum also
    /// has Starting, Stopping and Unknown.
    /// </summary>
    public enum ObjectState
    {
        Started = 1,
        Stopped = 3,
    }

    public enum ManagedPipelineMode
    {
        Integrated = 0,
        Classic = 1,
    }

    public class ConfigurationElement
    {
        internal ServerManager Manager;
        internal XmlElement Element;
        // Makes the element on the first write (sections not yet in the file).
        internal Func<XmlElement> Create;
        // Where reads go when this element lacks the attribute (the same section outside any location).
        internal ConfigurationElement Inherited;

        internal ConfigurationElement(ServerManager manager, XmlElement element)
        {
            Manager = manager;
            Element = element;
        }

        internal XmlElement EnsureElement()
        {
            if (Element == null)
            {
                Element = Create();
            }
            return Element;
        }

        internal string Raw(string name) => Element != null && Element.HasAttribute(name) ? Element.GetAttribute(name) : Inherited?.Raw(name);

        internal void SetRaw(string name, object value)
        {
            string text = value is bool b ? (b ? "true" : "false") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            EnsureElement().SetAttribute(name, text);
        }

        internal bool Flag(string name, bool unset)
        {
            string v = Raw(name);
            return string.IsNullOrEmpty(v) ? unset : bool.Parse(v);
        }

        // No schema here: "true"/"false" read as bool, anything else as text, and an attribute never written as "".
        public object GetAttributeValue(string attributeName)
        {
            string v = Raw(attributeName);
            if (v == null)
            {
                return "";
            }
            return bool.TryParse(v, out bool b) ? (object)b : v;
        }

        public ConfigurationAttribute GetAttribute(string attributeName) => new ConfigurationAttribute(this, attributeName);

        public ConfigurationElement GetChildElement(string elementName)
        {
            ConfigurationElement parent = this;
            return new ConfigurationElement(Manager, Element == null ? null : ServerManager.Child(Element, elementName, false))
            {
                Create = () => ServerManager.Child(parent.EnsureElement(), elementName, true),
                Inherited = Inherited?.GetChildElement(elementName),
            };
        }
    }

    public class ConfigurationAttribute
    {
        private readonly ConfigurationElement owner;
        private readonly string name;

        internal ConfigurationAttribute(ConfigurationElement owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        public object Value
        {
            get => owner.GetAttributeValue(name);
            set => owner.SetRaw(name, value);
        }
    }

    public class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(ServerManager manager, XmlElement element) : base(manager, element)
        {
        }
    }

    public class Configuration
    {
        private readonly ServerManager manager;

        internal Configuration(ServerManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// No schema is checked here, so any section path is accepted and is created on the first
        /// write. The library rejects sections its schema does not define.
        /// </summary>
        public ConfigurationSection GetSection(string sectionPath)
        {
            XmlElement root = manager.Doc.DocumentElement;
            return new ConfigurationSection(manager, ServerManager.Path2(root, sectionPath, false))
            {
                Create = () => ServerManager.Path2(root, sectionPath, true),
            };
        }

        // Per-site sections live in <location path="site">; what a location lacks is read from the root level.
        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            XmlElement root = manager.Doc.DocumentElement;
            XmlElement location = ServerManager.FindByAttribute(root, "location", "path", locationPath);
            return new ConfigurationSection(manager, location == null ? null : ServerManager.Path2(location, sectionPath, false))
            {
                Create = () =>
                {
                    XmlElement loc = ServerManager.FindByAttribute(root, "location", "path", locationPath);
                    if (loc == null)
                    {
                        loc = (XmlElement)root.AppendChild(manager.Doc.CreateElement("location"));
                        loc.SetAttribute("path", locationPath);
                        loc.SetAttribute("overrideMode", "Allow");
                    }
                    return ServerManager.Path2(loc, sectionPath, true);
                },
                Inherited = GetSection(sectionPath),
            };
        }
    }

    public class ConfigurationElementCollectionBase<T> : IEnumerable<T> where T : ConfigurationElement
    {
        internal readonly ServerManager Manager;
        internal readonly XmlElement Parent;
        private readonly string itemName;

        internal ConfigurationElementCollectionBase(ServerManager manager, XmlElement parent, string itemName)
        {
            Manager = manager;
            Parent = parent;
            this.itemName = itemName;
        }

        internal virtual T Wrap(XmlElement e) => (T)Activator.CreateInstance(typeof(T), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { Manager, e }, null);

        private List<XmlElement> Items()
        {
            List<XmlElement> list = new List<XmlElement>();
            foreach (XmlNode n in Parent.ChildNodes)
            {
                if (n is XmlElement e && e.Name == itemName)
                {
                    list.Add(e);
                }
            }
            return list;
        }

        public T this[int index] => Wrap(Items()[index]);

        public T CreateElement() => Wrap(Parent.OwnerDocument.CreateElement(itemName));

        public T Add(T element)
        {
            Parent.AppendChild(element.Element);
            return element;
        }

        public void Clear()
        {
            foreach (XmlElement e in Items())
            {
                Parent.RemoveChild(e);
            }
        }

        public void Remove(T element)
        {
            if (element.Element.ParentNode == Parent)
            {
                Parent.RemoveChild(element.Element);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (XmlElement e in Items())
            {
                yield return Wrap(e);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class SiteCollection : ConfigurationElementCollectionBase<Site>
    {
        internal SiteCollection(ServerManager manager, XmlElement parent) : base(manager, parent, "site")
        {
        }

        public Site this[string name]
        {
            get
            {
                XmlElement e = ServerManager.FindByAttribute(Parent, "site", "name", name);
                return e == null ? null : Wrap(e);
            }
        }

        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            if (this[name] != null)
            {
                throw new System.Runtime.InteropServices.COMException("Cannot add duplicate collection entry of type 'site' with unique key attribute 'name' set to '" + name + "'", unchecked((int)0x800700B7));
            }
            long id = 0;
            foreach (Site s in this)
            {
                long.TryParse(s.Element.GetAttribute("id"), out long n);
                id = Math.Max(id, n);
            }
            XmlDocument doc = Parent.OwnerDocument;
            XmlElement site = doc.CreateElement("site");
            site.SetAttribute("name", name);
            site.SetAttribute("id", (id + 1).ToString());
            site.SetAttribute("serverAutoStart", "true");
            XmlElement app = (XmlElement)site.AppendChild(doc.CreateElement("application"));
            app.SetAttribute("path", "/");
            XmlElement vdir = (XmlElement)app.AppendChild(doc.CreateElement("virtualDirectory"));
            vdir.SetAttribute("path", "/");
            vdir.SetAttribute("physicalPath", physicalPath);
            XmlElement binding = (XmlElement)ServerManager.Child(site, "bindings", true).AppendChild(doc.CreateElement("binding"));
            binding.SetAttribute("protocol", bindingProtocol);
            binding.SetAttribute("bindingInformation", bindingInformation);
            // Real IIS keeps sites ahead of <siteDefaults>/<applicationDefaults>.
            XmlElement first = null;
            foreach (XmlNode n in Parent.ChildNodes)
            {
                if (n is XmlElement e && e.Name != "site")
                {
                    first = e;
                    break;
                }
            }
            Parent.InsertBefore(site, first);
            return Wrap(site);
        }
    }

    public sealed class Site : ConfigurationElement
    {
        internal Site(ServerManager manager, XmlElement element) : base(manager, element)
        {
        }

        public string Name
        {
            get => Element.GetAttribute("name");
            set => Element.SetAttribute("name", value);
        }

        public BindingCollection Bindings => new BindingCollection(Manager, ServerManager.Child(Element, "bindings", true));

        public ApplicationCollection Applications => new ApplicationCollection(Manager, Element);

        public ApplicationDefaults ApplicationDefaults => new ApplicationDefaults(Manager, ServerManager.Child(Element, "applicationDefaults", true));

        /// <summary>
        /// In this stub State comes from the site's serverAutoStart attribute in the file, and any
        /// value but "false" reads as Started. IIS reports the running state of the site, and
        /// serverAutoStart there only decides whether the site starts with the service.
        /// </summary>
        public ObjectState State => StateOf(Manager.ReadState(true, Element.GetAttribute("id"), "serverAutoStart"));

        internal static ObjectState StateOf(string flag) => flag == "false" ? ObjectState.Stopped : ObjectState.Started;

        public ObjectState Start()
        {
            // Always returns Started here. The library's Start returns the state the call leaves
            // the site in, which can still be Starting. Stop below likewise always returns
            // Stopped.
            Manager.WriteState(true, Element.GetAttribute("id"), "serverAutoStart", true, Element);
            return ObjectState.Started;
        }

        public ObjectState Stop()
        {
            Manager.WriteState(true, Element.GetAttribute("id"), "serverAutoStart", false, Element);
            return ObjectState.Stopped;
        }
    }

    public sealed class BindingCollection : ConfigurationElementCollectionBase<Binding>
    {
        internal BindingCollection(ServerManager manager, XmlElement parent) : base(manager, parent, "binding")
        {
        }
    }

    public sealed class Binding : ConfigurationElement
    {
        internal Binding(ServerManager manager, XmlElement element) : base(manager, element)
        {
        }

        public string Protocol
        {
            get => Element.GetAttribute("protocol");
            set => Element.SetAttribute("protocol", value);
        }

        public string BindingInformation
        {
            get => Element.GetAttribute("bindingInformation");
            set => Element.SetAttribute("bindingInformation", value);
        }
    }

    public sealed class ApplicationCollection : ConfigurationElementCollectionBase<Application>
    {
        internal ApplicationCollection(ServerManager manager, XmlElement parent) : base(manager, parent, "application")
        {
        }
    }

    public sealed class Application : ConfigurationElement
    {
        internal Application(ServerManager manager, XmlElement element) : base(manager, element)
        {
        }

        // Unset on the application: the site's applicationDefaults, then the server-wide ones.
        public string ApplicationPoolName
        {
            get
            {
                if (Element.HasAttribute("applicationPool"))
                {
                    return Element.GetAttribute("applicationPool");
                }
                XmlElement site = Element.ParentNode as XmlElement;
                XmlElement defaults = site == null ? null : ServerManager.Child(site, "applicationDefaults", false);
                if (defaults != null && defaults.HasAttribute("applicationPool"))
                {
                    return defaults.GetAttribute("applicationPool");
                }
                defaults = site?.ParentNode is XmlElement sites ? ServerManager.Child(sites, "applicationDefaults", false) : null;
                return defaults == null ? "" : defaults.GetAttribute("applicationPool");
            }
        }

        public VirtualDirectoryCollection VirtualDirectories => new VirtualDirectoryCollection(Manager, Element);
    }

    public sealed class ApplicationDefaults : ConfigurationElement
    {
        internal ApplicationDefaults(ServerManager manager, XmlElement element) : base(manager, element)
        {
        }

        public string ApplicationPoolName
        {
            get => Element.GetAttribute("applicationPool");
            set => Element.SetAttribute("applicationPool", value);
        }
    }

    public sealed class VirtualDirectoryCollection : ConfigurationElementCollectionBase<VirtualDirectory>
    {
        internal VirtualDirectoryCollection(ServerManager manager, XmlElement parent) : base(manager, parent, "virtualDirectory")
        {
        }
    }

    public sealed class VirtualDirectory : ConfigurationElement
    {
        internal VirtualDirectory(ServerManager manager, XmlElement element) : base(manager, element)
        {
        }

        public string PhysicalPath
        {
            get => Element.GetAttribute("physicalPath");
            set => Element.SetAttribute("physicalPath", value);
        }
    }

    public sealed class ApplicationPoolCollection : ConfigurationElementCollectionBase<ApplicationPool>
    {
        internal ApplicationPoolCollection(ServerManager manager, XmlElement parent) : base(manager, parent, "add")
        {
        }

        public ApplicationPool this[string name]
        {
            get
            {
                XmlElement e = ServerManager.FindByAttribute(Parent, "add", "name", name);
                return e == null ? null : Wrap(e);
            }
        }

        public ApplicationPool Add(string name)
        {
            if (this[name] != null)
            {
                throw new System.Runtime.InteropServices.COMException("Cannot add duplicate collection entry of type 'add' with unique key attribute 'name' set to '" + name + "'", unchecked((int)0x800700B7));
            }
            ApplicationPool pool = CreateElement();
            pool.Element.SetAttribute("name", name);
            XmlElement first = null;
            foreach (XmlNode n in Parent.ChildNodes)
            {
                if (n is XmlElement e && e.Name != "add")
                {
                    first = e;
                    break;
                }
            }
            Parent.InsertBefore(pool.Element, first);
            return pool;
        }
    }

    public sealed class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(ServerManager manager, XmlElement element) : base(manager, element)
        {
        }

        public string Name
        {
            get => Element.GetAttribute("name");
            set => Element.SetAttribute("name", value);
        }

        public bool Enable32BitAppOnWin64
        {
            get => Flag("enable32BitAppOnWin64", false);
            set => SetRaw("enable32BitAppOnWin64", value);
        }

        public string ManagedRuntimeVersion
        {
            get => Element.GetAttribute("managedRuntimeVersion");
            set => Element.SetAttribute("managedRuntimeVersion", value);
        }

        public ManagedPipelineMode ManagedPipelineMode
        {
            get => Element.HasAttribute("managedPipelineMode") ? (ManagedPipelineMode)Enum.Parse(typeof(ManagedPipelineMode), Element.GetAttribute("managedPipelineMode")) : ManagedPipelineMode.Integrated;
            set => Element.SetAttribute("managedPipelineMode", value.ToString());
        }

        // autoStart doubles as the pool's started/stopped state, as IIS uses it when it starts.
        public bool AutoStart
        {
            get => Flag("autoStart", true);
            set
            {
                SetRaw("autoStart", value);
                Manager.AutoStartSet.Add(Element);
            }
        }

        public ObjectState State => Site.StateOf(Manager.ReadState(false, Name, "autoStart"));

        public ObjectState Start()
        {
            Manager.WriteState(false, Name, "autoStart", true, Element);
            return ObjectState.Started;
        }

        public ObjectState Stop()
        {
            Manager.WriteState(false, Name, "autoStart", false, Element);
            return ObjectState.Stopped;
        }
    }

    public sealed class WorkerProcessCollection : ConfigurationElementCollectionBase<WorkerProcess>
    {
        internal WorkerProcessCollection(ServerManager manager, XmlElement parent) : base(manager, parent, "workerProcess")
        {
        }
    }

    public sealed class WorkerProcess : ConfigurationElement
    {
        internal WorkerProcess(ServerManager manager, XmlElement element) : base(manager, element)
        {
        }
    }
}
