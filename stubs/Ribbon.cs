// Stand-in for the VSTO runtime (Microsoft.Office.Tools and Microsoft.Office.Tools.Ribbon), which
// only runs inside Office on Windows. It starts an add-in as the runtime does (Initialize, then
// the ribbon objects and their Load) and keeps the ribbon's tabs, groups and controls
// with their Label, Enabled and events. PerformClick is the host's part: it raises a control's
// Click as a user's click on the Office ribbon would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Office.Tools
{
    public class Factory
    {
        readonly Ribbon.RibbonFactory ribbonFactory = new Ribbon.RibbonFactory();
        public Ribbon.RibbonFactory GetRibbonFactory() { return ribbonFactory; }
    }

    public abstract class AddInBase
    {
        readonly IServiceProvider services;
        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            services = serviceProvider;
        }
        public Ribbon.IRibbonExtension[] Ribbons { get; private set; }

        protected virtual void Initialize() { }
        protected virtual Ribbon.IRibbonExtension[] CreateRibbonObjects() { return new Ribbon.IRibbonExtension[0]; }
        /// <summary>
        /// In this stub the name is ignored and the host application is returned only when it is an
        /// instance of the requested type, otherwise null; the VSTO runtime instead asks its host
        /// item provider for the item.
        /// </summary>
        protected T GetHostItem<T>(Type type, string name) { return (T)services.GetService(type); }

        /// <summary>Starts the add-in class for a host application, as Office and the runtime do.</summary>
        public static AddInBase Start(Type addInType, object application)
        {
            var factory = new Factory();
            var addIn = (AddInBase)Activator.CreateInstance(addInType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { factory, new HostServices(application) }, null);
            addIn.Initialize();
            addIn.Ribbons = addIn.CreateRibbonObjects();
            foreach (var ribbon in addIn.Ribbons.OfType<Ribbon.RibbonBase>()) ribbon.RaiseLoad();
            return addIn;
        }

        class HostServices : IServiceProvider
        {
            readonly object application;
            public HostServices(object application) { this.application = application; }
            public object GetService(Type serviceType) { return serviceType.IsInstanceOfType(application) ? application : null; }
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControl Control { get; internal set; }
    }

    public class RibbonUIEventArgs : EventArgs { }

    public interface IRibbonExtension { }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonSplitButton CreateRibbonSplitButton() { return new RibbonSplitButton(); }
        public RibbonDialogLauncher CreateRibbonDialogLauncher() { return new RibbonDialogLauncher(); }
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }
        public string Label { get; set; }
    }

    public abstract class RibbonControl : RibbonComponent
    {
        public bool Enabled { get; set; } = true;
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;
        /// <summary>The host's part: a user's click on the control.</summary>
        public void PerformClick()
        {
            if (Enabled) Click?.Invoke(this, new RibbonControlEventArgs { Control = this });
        }
    }

    public class RibbonSplitButton : RibbonButton
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonDialogLauncher : RibbonButton { }

    public class RibbonGroup : RibbonComponent
    {
        RibbonDialogLauncher launcher;
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
        public event RibbonControlEventHandler DialogLauncherClick;
        public RibbonDialogLauncher DialogLauncher
        {
            get { return launcher; }
            set
            {
                launcher = value;
                launcher.Click += (s, e) => DialogLauncherClick?.Invoke(this, e);
            }
        }
    }

    public class RibbonTab : RibbonComponent
    {
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonBase : IRibbonExtension, IDisposable
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }
        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;
        internal void RaiseLoad() { Load?.Invoke(this, new RibbonUIEventArgs()); }

        /// <summary>The host's part: the control of that name on this ribbon, or null.</summary>
        public RibbonControl FindControl(string name)
        {
            foreach (var group in Tabs.SelectMany(t => t.Groups))
            {
                if (group.DialogLauncher != null && group.Name + ".DialogLauncher" == name) return group.DialogLauncher;
                foreach (var control in group.Items)
                {
                    if (control.Name == name) return control;
                    var split = control as RibbonSplitButton;
                    var item = split?.Items.FirstOrDefault(c => c.Name == name);
                    if (item != null) return item;
                }
            }
            return null;
        }

        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
    }

    public abstract class RibbonCollectionBase
    {
        readonly RibbonFactory factory;
        protected RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        protected T GetRibbon<T>() where T : RibbonBase { return factory.Ribbons.OfType<T>().FirstOrDefault(); }
    }
}
