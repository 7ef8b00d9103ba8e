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
            this.button80 = this.Factory.CreateRibbonButton();
            this.button104 = this.Factory.CreateRibbonButton();
            this.button121 = this.Factory.CreateRibbonButton();
            this.button122 = this.Factory.CreateRibbonButton();
            this.group4 = this.Factory.CreateRibbonGroup();
            this.button3 = this.Factory.CreateRibbonButton();
            this.button105 = this.Factory.CreateRibbonButton();
            this.button4 = this.Factory.CreateRibbonButton();
            this.button96 = this.Factory.CreateRibbonButton();
            this.button97 = this.Factory.CreateRibbonButton();
            this.button106 = this.Factory.CreateRibbonButton();
            this.button107 = this.Factory.CreateRibbonButton();
            this.button108 = this.Factory.CreateRibbonButton();
            this.button109 = this.Factory.CreateRibbonButton();
            this.button110 = this.Factory.CreateRibbonButton();
            this.button119 = this.Factory.CreateRibbonButton();
            this.button114 = this.Factory.CreateRibbonButton();
            this.button117 = this.Factory.CreateRibbonButton();
            this.button67 = this.Factory.CreateRibbonButton();
            this.group5 = this.Factory.CreateRibbonGroup();
            this.button95 = this.Factory.CreateRibbonButton();
            this.button101 = this.Factory.CreateRibbonButton();
            this.group6 = this.Factory.CreateRibbonGroup();
            this.button102 = this.Factory.CreateRibbonButton();
            this.button115 = this.Factory.CreateRibbonButton();
            this.group9 = this.Factory.CreateRibbonGroup();
            this.button116 = this.Factory.CreateRibbonButton();
            this.button127 = this.Factory.CreateRibbonButton();
            this.button128 = this.Factory.CreateRibbonButton();
            this.button27 = this.Factory.CreateRibbonButton();
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher ribbonDialogLauncherImpl_group3 = this.Factory.CreateRibbonDialogLauncher();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Groups.Add(this.group2);
            this.tab1.Groups.Add(this.group3);
            this.tab1.Groups.Add(this.group4);
            this.tab1.Groups.Add(this.group5);
            this.tab1.Groups.Add(this.group6);
            this.tab1.Groups.Add(this.group9);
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
            this.group3.Items.Add(this.button80);
            this.group3.Items.Add(this.button104);
            this.group3.Items.Add(this.button121);
            this.group3.Items.Add(this.button122);
            this.group3.Label = "颜色";
            this.group3.Name = "group3";
            this.group3.DialogLauncherClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Group3_DialogLauncherClick);
            // 
            // button80
            // 
            this.button80.Label = "取色器";
            this.button80.Name = "button80";
            this.button80.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button80_Click);
            // 
            // button104
            // 
            this.button104.Label = "背景取色";
            this.button104.Name = "button104";
            this.button104.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button104_Click);
            // 
            // button121
            // 
            this.button121.Label = "填充色转轮廓";
            this.button121.Name = "button121";
            this.button121.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button121_Click);
            // 
            // button122
            // 
            this.button122.Label = "填充色转阴影";
            this.button122.Name = "button122";
            this.button122.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button122_Click);
            // 
            // group4
            // 
            this.group4.Items.Add(this.button3);
            this.group4.Items.Add(this.button105);
            this.group4.Items.Add(this.button4);
            this.group4.Items.Add(this.button96);
            this.group4.Items.Add(this.button97);
            this.group4.Items.Add(this.button106);
            this.group4.Items.Add(this.button107);
            this.group4.Items.Add(this.button108);
            this.group4.Items.Add(this.button109);
            this.group4.Items.Add(this.button110);
            this.group4.Items.Add(this.button119);
            this.group4.Items.Add(this.button114);
            this.group4.Items.Add(this.button117);
            this.group4.Items.Add(this.button67);
            this.group4.Label = "图片";
            this.group4.Name = "group4";
            // 
            // button3
            // 
            this.button3.Label = "马赛克";
            this.button3.Name = "button3";
            this.button3.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button3_Click);
            // 
            // button105
            // 
            this.button105.Label = "反色";
            this.button105.Name = "button105";
            this.button105.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button105_Click);
            // 
            // button4
            // 
            this.button4.Label = "正片叠底";
            this.button4.Name = "button4";
            this.button4.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button4_Click);
            // 
            // button96
            // 
            this.button96.Label = "变暗";
            this.button96.Name = "button96";
            this.button96.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button96_Click);
            // 
            // button97
            // 
            this.button97.Label = "滤色";
            this.button97.Name = "button97";
            this.button97.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button97_Click);
            // 
            // button106
            // 
            this.button106.Label = "颜色加深";
            this.button106.Name = "button106";
            this.button106.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button106_Click);
            // 
            // button107
            // 
            this.button107.Label = "添加";
            this.button107.Name = "button107";
            this.button107.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button107_Click);
            // 
            // button108
            // 
            this.button108.Label = "叠加";
            this.button108.Name = "button108";
            this.button108.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button108_Click);
            // 
            // button109
            // 
            this.button109.Label = "柔光";
            this.button109.Name = "button109";
            this.button109.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button109_Click);
            // 
            // button110
            // 
            this.button110.Label = "强光";
            this.button110.Name = "button110";
            this.button110.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button110_Click);
            // 
            // button119
            // 
            this.button119.Label = "亮光";
            this.button119.Name = "button119";
            this.button119.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button119_Click);
            // 
            // button114
            // 
            this.button114.Label = "合并通道";
            this.button114.Name = "button114";
            this.button114.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button114_Click);
            // 
            // button117
            // 
            this.button117.Label = "拆分通道";
            this.button117.Name = "button117";
            this.button117.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button117_Click);
            // 
            // button67
            // 
            this.button67.Label = "图片助手";
            this.button67.Name = "button67";
            this.button67.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button67_Click);
            // 
            // group5
            // 
            this.group5.Items.Add(this.button95);
            this.group5.Items.Add(this.button101);
            this.group5.Label = "选择";
            this.group5.Name = "group5";
            // 
            // button95
            // 
            this.button95.Label = "选中相同尺寸";
            this.button95.Name = "button95";
            this.button95.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button95_Click);
            // 
            // button101
            // 
            this.button101.Label = "选中相同填充类型";
            this.button101.Name = "button101";
            this.button101.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button101_Click);
            // 
            // group6
            // 
            this.group6.Items.Add(this.button102);
            this.group6.Items.Add(this.button115);
            this.group6.Label = "形状";
            this.group6.Name = "group6";
            // 
            // button102
            // 
            this.button102.Label = "吸附到节点";
            this.button102.Name = "button102";
            this.button102.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button102_Click);
            // 
            // button115
            // 
            this.button115.Label = "随机大小";
            this.button115.Name = "button115";
            this.button115.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button115_Click);
            // 
            // group9
            // 
            this.group9.Items.Add(this.button116);
            this.group9.Items.Add(this.button127);
            this.group9.Items.Add(this.button128);
            this.group9.Items.Add(this.button27);
            this.group9.Label = "工具";
            this.group9.Name = "group9";
            // 
            // button116
            // 
            this.button116.Label = "删除超链接";
            this.button116.Name = "button116";
            this.button116.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button116_Click);
            // 
            // button127
            // 
            this.button127.Label = "设置";
            this.button127.Name = "button127";
            this.button127.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button127_Click);
            // 
            // button128
            // 
            this.button128.Label = "聚焦";
            this.button128.Name = "button128";
            this.button128.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button128_Click);
            // 
            // button27
            // 
            this.button27.Label = "教师工具";
            this.button27.Name = "button27";
            this.button27.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button27_Click);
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
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group4;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group5;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group6;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group9;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button39;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button40;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button41;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button42;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button47;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button48;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button49;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button50;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button80;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button104;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button121;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button122;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button3;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button105;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button4;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button96;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button97;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button106;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button107;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button108;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button109;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button110;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button119;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button114;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button117;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button67;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button95;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button101;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button102;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button115;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button116;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button127;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button128;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button27;
    }
}
