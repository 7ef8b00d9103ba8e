/*
 * Connects the add-in to PowerPoint's VSTO runtime. The constructor stores the factory in Globals,
 * Initialize fetches the host Application and publishes the add-in, and CreateRibbonObjects
 * supplies Ribbon1. Globals gives the tool windows static access to all of these. So Factory must
 * be set before Ribbons is read, and Initialize must run before ThisAddIn.Application is used.
 */
using System;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// The add-in class that PowerPoint's VSTO runtime starts: it takes the host's Application
    /// and hands the runtime the ribbon.
    /// </summary>
    public sealed class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal PowerPoint.Application Application;

        public ThisAddIn(Microsoft.Office.Tools.Factory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<PowerPoint.Application>(typeof(PowerPoint.Application), "Application");
            Globals.ThisAddIn = this;
        }

        protected override IRibbonExtension[] CreateRibbonObjects()
        {
            return new IRibbonExtension[] { new Ribbon1() };
        }
    }

    internal sealed class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }
        internal static Microsoft.Office.Tools.Factory Factory { get; set; }
        internal static ThisRibbonCollection Ribbons
        {
            // Each read builds a new collection from the stored factory, so it fails while Factory
            // is still null.
            get { return new ThisRibbonCollection(Factory.GetRibbonFactory()); }
        }
    }

    internal sealed class ThisRibbonCollection : RibbonCollectionBase
    {
        internal ThisRibbonCollection(RibbonFactory factory) : base(factory) { }
        internal Ribbon1 Ribbon1
        {
            // This returns the runtime's Ribbon1 instance, which the tool windows use to find
            // their buttons.
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
