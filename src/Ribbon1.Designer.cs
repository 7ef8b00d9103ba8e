namespace OneKeyTools10
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Office.Interop.PowerPoint.Application app;
        private readonly PicBlend pb;
        private OneKeyTools10.Time_CountDown Time_CountDown;
        private Picture_Settings pictureSettings;
        private Align_Extended alignExtended;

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
            this.button191 = this.Factory.CreateRibbonButton();
            this.button78 = this.Factory.CreateRibbonButton();
            this.button98 = this.Factory.CreateRibbonButton();
            this.button140 = this.Factory.CreateRibbonButton();
            this.button62 = this.Factory.CreateRibbonButton();
            this.button145 = this.Factory.CreateRibbonButton();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.button47 = this.Factory.CreateRibbonButton();
            this.button48 = this.Factory.CreateRibbonButton();
            this.button49 = this.Factory.CreateRibbonButton();
            this.button50 = this.Factory.CreateRibbonButton();
            this.button156 = this.Factory.CreateRibbonButton();
            this.button141 = this.Factory.CreateRibbonButton();
            this.button142 = this.Factory.CreateRibbonButton();
            this.button53 = this.Factory.CreateRibbonButton();
            this.button54 = this.Factory.CreateRibbonButton();
            this.button55 = this.Factory.CreateRibbonButton();
            this.button56 = this.Factory.CreateRibbonButton();
            this.button57 = this.Factory.CreateRibbonButton();
            this.button69 = this.Factory.CreateRibbonButton();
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
            this.button126 = this.Factory.CreateRibbonButton();
            this.button155 = this.Factory.CreateRibbonButton();
            this.button63 = this.Factory.CreateRibbonButton();
            this.group5 = this.Factory.CreateRibbonGroup();
            this.button95 = this.Factory.CreateRibbonButton();
            this.button101 = this.Factory.CreateRibbonButton();
            this.button146 = this.Factory.CreateRibbonButton();
            this.button147 = this.Factory.CreateRibbonButton();
            this.button149 = this.Factory.CreateRibbonButton();
            this.button150 = this.Factory.CreateRibbonButton();
            this.button152 = this.Factory.CreateRibbonButton();
            this.group6 = this.Factory.CreateRibbonGroup();
            this.button102 = this.Factory.CreateRibbonButton();
            this.button190 = this.Factory.CreateRibbonButton();
            this.button132 = this.Factory.CreateRibbonButton();
            this.button158 = this.Factory.CreateRibbonButton();
            this.button159 = this.Factory.CreateRibbonButton();
            this.button160 = this.Factory.CreateRibbonButton();
            this.button144 = this.Factory.CreateRibbonButton();
            this.button172 = this.Factory.CreateRibbonButton();
            this.button176 = this.Factory.CreateRibbonButton();
            this.button177 = this.Factory.CreateRibbonButton();
            this.button169 = this.Factory.CreateRibbonButton();
            this.button115 = this.Factory.CreateRibbonButton();
            this.button138 = this.Factory.CreateRibbonButton();
            this.button192 = this.Factory.CreateRibbonButton();
            this.group7 = this.Factory.CreateRibbonGroup();
            this.button161 = this.Factory.CreateRibbonButton();
            this.button162 = this.Factory.CreateRibbonButton();
            this.button168 = this.Factory.CreateRibbonButton();
            this.button137 = this.Factory.CreateRibbonButton();
            this.button139 = this.Factory.CreateRibbonButton();
            this.button194 = this.Factory.CreateRibbonButton();
            this.button70 = this.Factory.CreateRibbonButton();
            this.group8 = this.Factory.CreateRibbonGroup();
            this.splitButton7 = this.Factory.CreateRibbonSplitButton();
            this.button58 = this.Factory.CreateRibbonButton();
            this.button59 = this.Factory.CreateRibbonButton();
            this.splitButton2 = this.Factory.CreateRibbonSplitButton();
            this.button127 = this.Factory.CreateRibbonButton();
            this.button61 = this.Factory.CreateRibbonButton();
            this.button68 = this.Factory.CreateRibbonButton();
            this.button60 = this.Factory.CreateRibbonButton();
            this.button170 = this.Factory.CreateRibbonButton();
            this.group9 = this.Factory.CreateRibbonGroup();
            this.button116 = this.Factory.CreateRibbonButton();
            this.button143 = this.Factory.CreateRibbonButton();
            this.button175 = this.Factory.CreateRibbonButton();
            this.button154 = this.Factory.CreateRibbonButton();
            this.button164 = this.Factory.CreateRibbonButton();
            this.button165 = this.Factory.CreateRibbonButton();
            this.button166 = this.Factory.CreateRibbonButton();
            this.button179 = this.Factory.CreateRibbonButton();
            this.button181 = this.Factory.CreateRibbonButton();
            this.button128 = this.Factory.CreateRibbonButton();
            this.button27 = this.Factory.CreateRibbonButton();
            this.button66 = this.Factory.CreateRibbonButton();
            this.button193 = this.Factory.CreateRibbonButton();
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
            this.tab1.Groups.Add(this.group7);
            this.tab1.Groups.Add(this.group8);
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
            this.group1.Items.Add(this.button191);
            this.group1.Items.Add(this.button78);
            this.group1.Items.Add(this.button98);
            this.group1.Items.Add(this.button140);
            this.group1.Items.Add(this.button62);
            this.group1.Items.Add(this.button145);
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
            // button191
            // 
            this.button191.Label = "标识渐变颜色段落";
            this.button191.Name = "button191";
            this.button191.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button191_Click);
            // 
            // button78
            // 
            this.button78.Label = "翻转渐变色";
            this.button78.Name = "button78";
            this.button78.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button78_Click);
            // 
            // button98
            // 
            this.button98.Label = "渐变修复";
            this.button98.Name = "button98";
            this.button98.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button98_Click);
            // 
            // button140
            // 
            this.button140.Label = "渐隐透明";
            this.button140.Name = "button140";
            this.button140.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button140_Click);
            // 
            // button62
            // 
            this.button62.Label = "渐变矢量形状";
            this.button62.Name = "button62";
            this.button62.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button62_Click);
            // 
            // button145
            // 
            this.button145.Label = "渐变色位置排序";
            this.button145.Name = "button145";
            this.button145.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button145_Click);
            // 
            // group2
            // 
            this.group2.Items.Add(this.button47);
            this.group2.Items.Add(this.button48);
            this.group2.Items.Add(this.button49);
            this.group2.Items.Add(this.button50);
            this.group2.Items.Add(this.button156);
            this.group2.Items.Add(this.button141);
            this.group2.Items.Add(this.button142);
            this.group2.Items.Add(this.button53);
            this.group2.Items.Add(this.button54);
            this.group2.Items.Add(this.button55);
            this.group2.Items.Add(this.button56);
            this.group2.Items.Add(this.button57);
            this.group2.Items.Add(this.button69);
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
            // button156
            // 
            this.button156.Label = "立体球形";
            this.button156.Name = "button156";
            this.button156.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button156_Click);
            // 
            // button141
            // 
            this.button141.Label = "3D圆柱";
            this.button141.Name = "button141";
            this.button141.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button141_Click);
            // 
            // button142
            // 
            this.button142.Label = "3D球体";
            this.button142.Name = "button142";
            this.button142.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button142_Click);
            // 
            // button53
            // 
            this.button53.Label = "一键3D投影";
            this.button53.Name = "button53";
            this.button53.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button53_Click);
            // 
            // button54
            // 
            this.button54.Label = "3D格式刷";
            this.button54.Name = "button54";
            this.button54.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button54_Click);
            // 
            // button55
            // 
            this.button55.Label = "3D旋转格式刷";
            this.button55.Name = "button55";
            this.button55.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button55_Click);
            // 
            // button56
            // 
            this.button56.Label = "3D格式刷（不含旋转）";
            this.button56.Name = "button56";
            this.button56.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button56_Click);
            // 
            // button57
            // 
            this.button57.Label = "3D格式同步器";
            this.button57.Name = "button57";
            this.button57.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button57_Click);
            // 
            // button69
            // 
            this.button69.Label = "3D三折页";
            this.button69.Name = "button69";
            this.button69.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button69_Click);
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
            this.group4.Items.Add(this.button126);
            this.group4.Items.Add(this.button155);
            this.group4.Items.Add(this.button63);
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
            // button126
            // 
            this.button126.Label = "图片设置";
            this.button126.Name = "button126";
            this.button126.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button126_Click);
            // 
            // button155
            // 
            this.button155.Label = "清除背景图片";
            this.button155.Name = "button155";
            this.button155.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button155_Click);
            // 
            // button63
            // 
            this.button63.Label = "图片加柔化边缘";
            this.button63.Name = "button63";
            this.button63.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button63_Click);
            // 
            // group5
            // 
            this.group5.Items.Add(this.button95);
            this.group5.Items.Add(this.button101);
            this.group5.Items.Add(this.button146);
            this.group5.Items.Add(this.button147);
            this.group5.Items.Add(this.button149);
            this.group5.Items.Add(this.button150);
            this.group5.Items.Add(this.button152);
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
            // button146
            // 
            this.button146.Label = "选中相同透明度";
            this.button146.Name = "button146";
            this.button146.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button146_Click);
            // 
            // button147
            // 
            this.button147.Label = "选中相同类型";
            this.button147.Name = "button147";
            this.button147.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button147_Click);
            // 
            // button149
            // 
            this.button149.Label = "选中相同填充颜色";
            this.button149.Name = "button149";
            this.button149.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button149_Click);
            // 
            // button150
            // 
            this.button150.Label = "选中相同渐变";
            this.button150.Name = "button150";
            this.button150.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button150_Click);
            // 
            // button152
            // 
            this.button152.Label = "选中相同边框颜色";
            this.button152.Name = "button152";
            this.button152.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button152_Click);
            // 
            // group6
            // 
            this.group6.Items.Add(this.button102);
            this.group6.Items.Add(this.button190);
            this.group6.Items.Add(this.button132);
            this.group6.Items.Add(this.button158);
            this.group6.Items.Add(this.button159);
            this.group6.Items.Add(this.button160);
            this.group6.Items.Add(this.button144);
            this.group6.Items.Add(this.button172);
            this.group6.Items.Add(this.button176);
            this.group6.Items.Add(this.button177);
            this.group6.Items.Add(this.button169);
            this.group6.Items.Add(this.button115);
            this.group6.Items.Add(this.button138);
            this.group6.Items.Add(this.button192);
            this.group6.Label = "形状";
            this.group6.Name = "group6";
            // 
            // button102
            // 
            this.button102.Label = "吸附到节点";
            this.button102.Name = "button102";
            this.button102.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button102_Click);
            // 
            // button190
            // 
            this.button190.Label = "复制到顶点";
            this.button190.Name = "button190";
            this.button190.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button190_Click);
            // 
            // button132
            // 
            this.button132.Label = "增加节点";
            this.button132.Name = "button132";
            this.button132.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button132_Click);
            // 
            // button158
            // 
            this.button158.Label = "转为顶点编辑";
            this.button158.Name = "button158";
            this.button158.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button158_Click);
            // 
            // button159
            // 
            this.button159.Label = "线段三等分";
            this.button159.Name = "button159";
            this.button159.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button159_Click);
            // 
            // button160
            // 
            this.button160.Label = "删除共线节点";
            this.button160.Name = "button160";
            this.button160.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button160_Click);
            // 
            // button144
            // 
            this.button144.Label = "矢量尖角化";
            this.button144.Name = "button144";
            this.button144.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button144_Click);
            // 
            // button172
            // 
            this.button172.Label = "字母拆分";
            this.button172.Name = "button172";
            this.button172.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button172_Click);
            // 
            // button176
            // 
            this.button176.Label = "形状转线条工具";
            this.button176.Name = "button176";
            this.button176.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button176_Click);
            // 
            // button177
            // 
            this.button177.Label = "节点调整";
            this.button177.Name = "button177";
            this.button177.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button177_Click);
            // 
            // button169
            // 
            this.button169.Label = "复制形状方向个数";
            this.button169.Name = "button169";
            this.button169.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button169_Click);
            // 
            // button115
            // 
            this.button115.Label = "随机大小";
            this.button115.Name = "button115";
            this.button115.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button115_Click);
            // 
            // button138
            // 
            this.button138.Label = "随机分布";
            this.button138.Name = "button138";
            this.button138.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button138_Click);
            // 
            // button192
            // 
            this.button192.Label = "随机旋转";
            this.button192.Name = "button192";
            this.button192.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button192_Click);
            // 
            // group7
            // 
            this.group7.Items.Add(this.button161);
            this.group7.Items.Add(this.button162);
            this.group7.Items.Add(this.button168);
            this.group7.Items.Add(this.button137);
            this.group7.Items.Add(this.button139);
            this.group7.Items.Add(this.button194);
            this.group7.Items.Add(this.button70);
            this.group7.Label = "排列";
            this.group7.Name = "group7";
            // 
            // button161
            // 
            this.button161.Label = "靠左";
            this.button161.Name = "button161";
            this.button161.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button161_Click);
            // 
            // button162
            // 
            this.button162.Label = "居中";
            this.button162.Name = "button162";
            this.button162.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button162_Click);
            // 
            // button168
            // 
            this.button168.Label = "统一尺寸";
            this.button168.Name = "button168";
            this.button168.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button168_Click);
            // 
            // button137
            // 
            this.button137.Label = "锁定宽高比";
            this.button137.Name = "button137";
            this.button137.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button137_Click);
            // 
            // button139
            // 
            this.button139.Label = "解锁宽高比";
            this.button139.Name = "button139";
            this.button139.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button139_Click);
            // 
            // button194
            // 
            this.button194.Label = "参照线生成器";
            this.button194.Name = "button194";
            this.button194.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button194_Click);
            // 
            // button70
            // 
            this.button70.Label = "黄金分割参照线";
            this.button70.Name = "button70";
            this.button70.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button70_Click);
            // 
            // group8
            // 
            this.group8.Items.Add(this.splitButton7);
            this.group8.Items.Add(this.splitButton2);
            this.group8.Items.Add(this.button61);
            this.group8.Items.Add(this.button68);
            this.group8.Items.Add(this.button60);
            this.group8.Items.Add(this.button170);
            this.group8.Label = "导出";
            this.group8.Name = "group8";
            // 
            // splitButton7
            // 
            this.splitButton7.Items.Add(this.button58);
            this.splitButton7.Items.Add(this.button59);
            this.splitButton7.Label = "置于顶层要素png";
            this.splitButton7.Name = "splitButton7";
            this.splitButton7.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SplitButton7_Click);
            // 
            // button58
            // 
            this.button58.Label = "粘贴为最上层png";
            this.button58.Name = "button58";
            this.button58.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button58_Click);
            // 
            // button59
            // 
            this.button59.Label = "粘贴为最上层jpg";
            this.button59.Name = "button59";
            this.button59.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button59_Click);
            // 
            // splitButton2
            // 
            this.splitButton2.Items.Add(this.button127);
            this.splitButton2.Label = "幻灯片图片导出JPG";
            this.splitButton2.Name = "splitButton2";
            this.splitButton2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SplitButton2_Click);
            // 
            // button127
            // 
            this.button127.Label = "设置";
            this.button127.Name = "button127";
            this.button127.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button127_Click);
            // 
            // button61
            // 
            this.button61.Label = "形状导出png";
            this.button61.Name = "button61";
            this.button61.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button61_Click);
            // 
            // button68
            // 
            this.button68.Label = "转为图片填充";
            this.button68.Name = "button68";
            this.button68.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button68_Click);
            // 
            // button60
            // 
            this.button60.Label = "转媒体文件";
            this.button60.Name = "button60";
            this.button60.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button60_Click);
            // 
            // button170
            // 
            this.button170.Label = "PPT拼图";
            this.button170.Name = "button170";
            this.button170.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button170_Click);
            // 
            // group9
            // 
            this.group9.Items.Add(this.button116);
            this.group9.Items.Add(this.button143);
            this.group9.Items.Add(this.button175);
            this.group9.Items.Add(this.button154);
            this.group9.Items.Add(this.button164);
            this.group9.Items.Add(this.button165);
            this.group9.Items.Add(this.button166);
            this.group9.Items.Add(this.button179);
            this.group9.Items.Add(this.button181);
            this.group9.Items.Add(this.button128);
            this.group9.Items.Add(this.button27);
            this.group9.Items.Add(this.button66);
            this.group9.Items.Add(this.button193);
            this.group9.Label = "工具";
            this.group9.Name = "group9";
            // 
            // button116
            // 
            this.button116.Label = "删除超链接";
            this.button116.Name = "button116";
            this.button116.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button116_Click);
            // 
            // button143
            // 
            this.button143.Label = "文件体积检查";
            this.button143.Name = "button143";
            this.button143.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button143_Click);
            // 
            // button175
            // 
            this.button175.Label = "删除音频";
            this.button175.Name = "button175";
            this.button175.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button175_Click);
            // 
            // button154
            // 
            this.button154.Label = "倒计时器";
            this.button154.Name = "button154";
            this.button154.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button154_Click);
            // 
            // button164
            // 
            this.button164.Label = "删除批注";
            this.button164.Name = "button164";
            this.button164.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button164_Click);
            // 
            // button165
            // 
            this.button165.Label = "删除备注";
            this.button165.Name = "button165";
            this.button165.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button165_Click);
            // 
            // button166
            // 
            this.button166.Label = "合并备注";
            this.button166.Name = "button166";
            this.button166.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button166_Click);
            // 
            // button179
            // 
            this.button179.Label = "字母流光效果";
            this.button179.Name = "button179";
            this.button179.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button179_Click);
            // 
            // button181
            // 
            this.button181.Label = "白板";
            this.button181.Name = "button181";
            this.button181.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button181_Click);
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
            // button66
            // 
            this.button66.Label = "命令窗口";
            this.button66.Name = "button66";
            this.button66.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button66_Click);
            // 
            // button193
            // 
            this.button193.Label = "插件安装目录";
            this.button193.Name = "button193";
            this.button193.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button193_Click);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.PowerPoint.Presentation";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group4;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group5;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group6;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group7;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group8;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group9;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button39;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button40;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button41;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button42;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button191;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button78;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button98;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button140;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button62;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button145;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button47;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button48;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button49;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button50;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button156;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button141;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button142;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button53;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button54;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button55;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button56;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button57;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button69;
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
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button126;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button155;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button63;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button95;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button101;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button146;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button147;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button149;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button150;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button152;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button102;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button190;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button132;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button158;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button159;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button160;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button144;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button172;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button176;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button177;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button169;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button115;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button138;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button192;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button161;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button162;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button168;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button137;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button139;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button194;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button70;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton splitButton7;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button58;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button59;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton splitButton2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button127;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button61;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button68;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button60;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button170;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button116;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button143;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button175;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button154;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button164;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button165;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button166;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button179;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button181;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button128;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button27;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button66;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button193;
    }
}
