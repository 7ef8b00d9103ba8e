namespace OneKeyTools10
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Office.Interop.PowerPoint.Application app;
        private readonly PicBlend pb;

        public Ribbon1()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.app = Globals.ThisAddIn.Application;
            this.pb = new PicBlend();
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.button39 = this.Factory.CreateRibbonButton();
            this.button40 = this.Factory.CreateRibbonButton();
            this.button41 = this.Factory.CreateRibbonButton();
            this.button42 = this.Factory.CreateRibbonButton();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.button47 = this.Factory.CreateRibbonButton();
            this.button48 = this.Factory.CreateRibbonButton();
            this.button49 = this.Factory.CreateRibbonButton();
            this.button50 = this.Factory.CreateRibbonButton();
            this.group3 = this.Factory.CreateRibbonGroup();
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher ribbonDialogLauncherImpl_group3 = this.Factory.CreateRibbonDialogLauncher();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Groups.Add(this.group2);
            this.tab1.Groups.Add(this.group3);
            this.tab1.Label = "工具箱";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.button39);
            this.group1.Items.Add(this.button40);
            this.group1.Items.Add(this.button41);
            this.group1.Items.Add(this.button42);
            this.group1.Label = "渐变";
            this.group1.Name = "group1";
            // 
            // button39
            // 
            this.button39.Label = "渐变（色相、饱和度、亮度）";
            this.button39.Name = "button39";
            this.button39.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button39_Click);
            // 
            // button40
            // 
            this.button40.Label = "渐变（仅色相）";
            this.button40.Name = "button40";
            this.button40.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button40_Click);
            // 
            // button41
            // 
            this.button41.Label = "渐变（仅饱和度）";
            this.button41.Name = "button41";
            this.button41.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button41_Click);
            // 
            // button42
            // 
            this.button42.Label = "字符串渐变色";
            this.button42.Name = "button42";
            this.button42.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button42_Click);
            // 
            // group2
            // 
            this.group2.Items.Add(this.button47);
            this.group2.Items.Add(this.button48);
            this.group2.Items.Add(this.button49);
            this.group2.Items.Add(this.button50);
            this.group2.Label = "三维";
            this.group2.Name = "group2";
            // 
            // button47
            // 
            this.button47.Label = "取消立体效果";
            this.button47.Name = "button47";
            this.button47.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button47_Click);
            // 
            // button48
            // 
            this.button48.Label = "棱台凸出、正弦凸起";
            this.button48.Name = "button48";
            this.button48.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button48_Click);
            // 
            // button49
            // 
            this.button49.Label = "棱柱";
            this.button49.Name = "button49";
            this.button49.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button49_Click);
            // 
            // button50
            // 
            this.button50.Label = "沙漪立方拼图";
            this.button50.Name = "button50";
            this.button50.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button50_Click);
            // 
            // group3
            // 
            this.group3.DialogLauncher = ribbonDialogLauncherImpl_group3;
            this.group3.Label = "颜色";
            this.group3.Name = "group3";
            this.group3.DialogLauncherClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Group3_DialogLauncherClick);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.PowerPoint.Presentation";
            this.Tabs.Add(this.tab1);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button39;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button40;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button41;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button42;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button47;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button48;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button49;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button50;
    }
}
