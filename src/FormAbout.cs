using System;
using System.Windows.Forms;

namespace WelsaDex
{
    public class FormAbout : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container that owns the image list and the tooltip, so Dispose releases both together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.ImageList imageListApplications;
        private System.Windows.Forms.Button buttonLogo;
        private System.Windows.Forms.Label labelAuthors;
        private System.Windows.Forms.Label labelVersionText;
        private System.Windows.Forms.Label labelCompanyText;
        private System.Windows.Forms.Label labelLicenseText;
        private System.Windows.Forms.Label labelCopyrightText;
        private System.Windows.Forms.Label labelLicense;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.LinkLabel linkLabelLicence;
        private System.Windows.Forms.LinkLabel linkLabelCompany;
        /// <summary>
        /// Protected so derived forms can change the description text.
        /// </summary>
        protected Label labelDescription;
        private Label labelDisclaimerText;
        private Label labelDisclaimer;
        /// <summary>
        /// Public so callers can replace the authors text after construction.
        /// </summary>
        public Label labelAuthorsText;
        private HelpProvider helpProvider;
        private Label labelDotNet;
        private LinkLabel linkLabelDotNet;
        private ToolTip toolTip;
        private Label labelDotNetPresent;
        private Label labelDotNetOnMachine;

        public FormAbout()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            labelProduct.Text = System.Windows.Forms.Application.ProductName;
            labelVersionText.Text = System.Windows.Forms.Application.ProductVersion;
            try
            {
                // If the query throws, or S is null and S.Length throws, the catch leaves only the
                // application version in the label.
                string SQL = "SELECT dbo.Version()";
                string S = FormFunctions.SqlExecuteScalar( SQL, false );
                // An empty result appends nothing, so no empty Database suffix is shown.
                if (S.Length > 0)
                    labelVersionText.Text += "      Database:   " + S;
            }
            catch (Exception) { }
            labelCopyrightText.Text = "© 1999 - " + System.DateTime.Now.Year.ToString() + ", WelsaDex";
            // The text comes from FormFunctions.Get45or451FromRegistry.
            labelDotNetOnMachine.Text = FormFunctions.Get45or451FromRegistry();
        }

        public FormAbout(string Product, string Version, string Company)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            labelProduct.Text = Product;
            labelVersionText.Text = Version;
            labelCompanyText.Text = Company;
        }

        public void setHelp(string KeyWord)
        {
            // Hands this form and its helpProvider to the shared FormFunctions.SetHelp routine.
            FormFunctions.SetHelp(this.helpProvider, this, KeyWord);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelDisclaimerText = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelCompany = new System.Windows.Forms.Label();
            this.labelVersionText = new System.Windows.Forms.Label();
            this.labelAuthors = new System.Windows.Forms.Label();
            this.labelCompanyText = new System.Windows.Forms.Label();
            this.labelLicenseText = new System.Windows.Forms.Label();
            this.labelCopyrightText = new System.Windows.Forms.Label();
            this.labelLicense = new System.Windows.Forms.Label();
            this.labelAuthorsText = new System.Windows.Forms.Label();
            this.labelProduct = new System.Windows.Forms.Label();
            this.buttonLogo = new System.Windows.Forms.Button();
            this.linkLabelLicence = new System.Windows.Forms.LinkLabel();
            this.linkLabelCompany = new System.Windows.Forms.LinkLabel();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelDisclaimer = new System.Windows.Forms.Label();
            this.labelDotNet = new System.Windows.Forms.Label();
            this.linkLabelDotNet = new System.Windows.Forms.LinkLabel();
            this.labelDotNetPresent = new System.Windows.Forms.Label();
            this.labelDotNetOnMachine = new System.Windows.Forms.Label();
            this.imageListApplications = new System.Windows.Forms.ImageList(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.labelDisclaimerText, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.buttonOK, 2, 12);
            this.tableLayoutPanel.Controls.Add(this.labelVersion, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.labelCopyright, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.labelCompany, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.labelVersionText, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelAuthors, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.labelCompanyText, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.labelLicenseText, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.labelCopyrightText, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.labelLicense, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.labelAuthorsText, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.labelProduct, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonLogo, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.linkLabelLicence, 1, 9);
            this.tableLayoutPanel.Controls.Add(this.linkLabelCompany, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.labelDescription, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelDisclaimer, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.labelDotNet, 0, 11);
            this.tableLayoutPanel.Controls.Add(this.linkLabelDotNet, 1, 11);
            this.tableLayoutPanel.Controls.Add(this.labelDotNetPresent, 0, 12);
            this.tableLayoutPanel.Controls.Add(this.labelDotNetOnMachine, 1, 12);
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel, resources.GetString("tableLayoutPanel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel, resources.GetString("tableLayoutPanel.HelpString"));
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel, ((bool)(resources.GetObject("tableLayoutPanel.ShowHelp"))));
            this.toolTip.SetToolTip(this.tableLayoutPanel, resources.GetString("tableLayoutPanel.ToolTip"));
            // 
            // labelDisclaimerText
            // 
            resources.ApplyResources(this.labelDisclaimerText, "labelDisclaimerText");
            this.tableLayoutPanel.SetColumnSpan(this.labelDisclaimerText, 2);
            this.helpProvider.SetHelpKeyword(this.labelDisclaimerText, resources.GetString("labelDisclaimerText.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelDisclaimerText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelDisclaimerText.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelDisclaimerText, resources.GetString("labelDisclaimerText.HelpString"));
            this.labelDisclaimerText.Name = "labelDisclaimerText";
            this.helpProvider.SetShowHelp(this.labelDisclaimerText, ((bool)(resources.GetObject("labelDisclaimerText.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelDisclaimerText, resources.GetString("labelDisclaimerText.ToolTip"));
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.helpProvider.SetHelpKeyword(this.buttonOK, resources.GetString("buttonOK.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonOK.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonOK, resources.GetString("buttonOK.HelpString"));
            this.buttonOK.Name = "buttonOK";
            this.helpProvider.SetShowHelp(this.buttonOK, ((bool)(resources.GetObject("buttonOK.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.helpProvider.SetHelpKeyword(this.labelVersion, resources.GetString("labelVersion.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelVersion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelVersion.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelVersion, resources.GetString("labelVersion.HelpString"));
            this.labelVersion.Name = "labelVersion";
            this.helpProvider.SetShowHelp(this.labelVersion, ((bool)(resources.GetObject("labelVersion.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelVersion, resources.GetString("labelVersion.ToolTip"));
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.helpProvider.SetHelpKeyword(this.labelCopyright, resources.GetString("labelCopyright.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelCopyright, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelCopyright.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelCopyright, resources.GetString("labelCopyright.HelpString"));
            this.labelCopyright.Name = "labelCopyright";
            this.helpProvider.SetShowHelp(this.labelCopyright, ((bool)(resources.GetObject("labelCopyright.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelCopyright, resources.GetString("labelCopyright.ToolTip"));
            // 
            // labelCompany
            // 
            resources.ApplyResources(this.labelCompany, "labelCompany");
            this.helpProvider.SetHelpKeyword(this.labelCompany, resources.GetString("labelCompany.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelCompany, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelCompany.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelCompany, resources.GetString("labelCompany.HelpString"));
            this.labelCompany.Name = "labelCompany";
            this.helpProvider.SetShowHelp(this.labelCompany, ((bool)(resources.GetObject("labelCompany.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelCompany, resources.GetString("labelCompany.ToolTip"));
            // 
            // labelVersionText
            // 
            resources.ApplyResources(this.labelVersionText, "labelVersionText");
            this.tableLayoutPanel.SetColumnSpan(this.labelVersionText, 2);
            this.helpProvider.SetHelpKeyword(this.labelVersionText, resources.GetString("labelVersionText.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelVersionText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelVersionText.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelVersionText, resources.GetString("labelVersionText.HelpString"));
            this.labelVersionText.Name = "labelVersionText";
            this.helpProvider.SetShowHelp(this.labelVersionText, ((bool)(resources.GetObject("labelVersionText.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelVersionText, resources.GetString("labelVersionText.ToolTip"));
            // 
            // labelAuthors
            // 
            resources.ApplyResources(this.labelAuthors, "labelAuthors");
            this.helpProvider.SetHelpKeyword(this.labelAuthors, resources.GetString("labelAuthors.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelAuthors, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelAuthors.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelAuthors, resources.GetString("labelAuthors.HelpString"));
            this.labelAuthors.Name = "labelAuthors";
            this.helpProvider.SetShowHelp(this.labelAuthors, ((bool)(resources.GetObject("labelAuthors.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelAuthors, resources.GetString("labelAuthors.ToolTip"));
            // 
            // labelCompanyText
            // 
            resources.ApplyResources(this.labelCompanyText, "labelCompanyText");
            this.tableLayoutPanel.SetColumnSpan(this.labelCompanyText, 2);
            this.helpProvider.SetHelpKeyword(this.labelCompanyText, resources.GetString("labelCompanyText.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelCompanyText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelCompanyText.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelCompanyText, resources.GetString("labelCompanyText.HelpString"));
            this.labelCompanyText.Name = "labelCompanyText";
            this.helpProvider.SetShowHelp(this.labelCompanyText, ((bool)(resources.GetObject("labelCompanyText.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelCompanyText, resources.GetString("labelCompanyText.ToolTip"));
            // 
            // labelLicenseText
            // 
            resources.ApplyResources(this.labelLicenseText, "labelLicenseText");
            this.tableLayoutPanel.SetColumnSpan(this.labelLicenseText, 2);
            this.helpProvider.SetHelpKeyword(this.labelLicenseText, resources.GetString("labelLicenseText.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelLicenseText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelLicenseText.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelLicenseText, resources.GetString("labelLicenseText.HelpString"));
            this.labelLicenseText.Name = "labelLicenseText";
            this.helpProvider.SetShowHelp(this.labelLicenseText, ((bool)(resources.GetObject("labelLicenseText.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelLicenseText, resources.GetString("labelLicenseText.ToolTip"));
            // 
            // labelCopyrightText
            // 
            resources.ApplyResources(this.labelCopyrightText, "labelCopyrightText");
            this.tableLayoutPanel.SetColumnSpan(this.labelCopyrightText, 2);
            this.helpProvider.SetHelpKeyword(this.labelCopyrightText, resources.GetString("labelCopyrightText.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelCopyrightText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelCopyrightText.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelCopyrightText, resources.GetString("labelCopyrightText.HelpString"));
            this.labelCopyrightText.Name = "labelCopyrightText";
            this.helpProvider.SetShowHelp(this.labelCopyrightText, ((bool)(resources.GetObject("labelCopyrightText.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelCopyrightText, resources.GetString("labelCopyrightText.ToolTip"));
            // 
            // labelLicense
            // 
            resources.ApplyResources(this.labelLicense, "labelLicense");
            this.helpProvider.SetHelpKeyword(this.labelLicense, resources.GetString("labelLicense.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelLicense, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelLicense.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelLicense, resources.GetString("labelLicense.HelpString"));
            this.labelLicense.Name = "labelLicense";
            this.helpProvider.SetShowHelp(this.labelLicense, ((bool)(resources.GetObject("labelLicense.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelLicense, resources.GetString("labelLicense.ToolTip"));
            // 
            // labelAuthorsText
            // 
            resources.ApplyResources(this.labelAuthorsText, "labelAuthorsText");
            this.tableLayoutPanel.SetColumnSpan(this.labelAuthorsText, 2);
            this.helpProvider.SetHelpKeyword(this.labelAuthorsText, resources.GetString("labelAuthorsText.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelAuthorsText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelAuthorsText.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelAuthorsText, resources.GetString("labelAuthorsText.HelpString"));
            this.labelAuthorsText.Name = "labelAuthorsText";
            this.helpProvider.SetShowHelp(this.labelAuthorsText, ((bool)(resources.GetObject("labelAuthorsText.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelAuthorsText, resources.GetString("labelAuthorsText.ToolTip"));
            // 
            // labelProduct
            // 
            resources.ApplyResources(this.labelProduct, "labelProduct");
            this.tableLayoutPanel.SetColumnSpan(this.labelProduct, 2);
            this.helpProvider.SetHelpKeyword(this.labelProduct, resources.GetString("labelProduct.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelProduct, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelProduct.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelProduct, resources.GetString("labelProduct.HelpString"));
            this.labelProduct.Name = "labelProduct";
            this.helpProvider.SetShowHelp(this.labelProduct, ((bool)(resources.GetObject("labelProduct.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelProduct, resources.GetString("labelProduct.ToolTip"));
            // 
            // buttonLogo
            // 
            resources.ApplyResources(this.buttonLogo, "buttonLogo");
            this.buttonLogo.FlatAppearance.BorderSize = 0;
            this.helpProvider.SetHelpKeyword(this.buttonLogo, resources.GetString("buttonLogo.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonLogo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonLogo.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonLogo, resources.GetString("buttonLogo.HelpString"));
            this.buttonLogo.Image = global::WelsaDex.Properties.Resources.WelsaDex2;
            this.buttonLogo.Name = "buttonLogo";
            this.helpProvider.SetShowHelp(this.buttonLogo, ((bool)(resources.GetObject("buttonLogo.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonLogo, resources.GetString("buttonLogo.ToolTip"));
            this.buttonLogo.UseVisualStyleBackColor = true;
            // 
            // linkLabelLicence
            // 
            resources.ApplyResources(this.linkLabelLicence, "linkLabelLicence");
            this.tableLayoutPanel.SetColumnSpan(this.linkLabelLicence, 2);
            this.helpProvider.SetHelpKeyword(this.linkLabelLicence, resources.GetString("linkLabelLicence.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.linkLabelLicence, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("linkLabelLicence.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.linkLabelLicence, resources.GetString("linkLabelLicence.HelpString"));
            this.linkLabelLicence.Name = "linkLabelLicence";
            this.helpProvider.SetShowHelp(this.linkLabelLicence, ((bool)(resources.GetObject("linkLabelLicence.ShowHelp"))));
            this.linkLabelLicence.TabStop = true;
            this.toolTip.SetToolTip(this.linkLabelLicence, resources.GetString("linkLabelLicence.ToolTip"));
            this.linkLabelLicence.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLicence_LinkClicked);
            // 
            // linkLabelCompany
            // 
            resources.ApplyResources(this.linkLabelCompany, "linkLabelCompany");
            this.helpProvider.SetHelpKeyword(this.linkLabelCompany, resources.GetString("linkLabelCompany.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.linkLabelCompany, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("linkLabelCompany.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.linkLabelCompany, resources.GetString("linkLabelCompany.HelpString"));
            this.linkLabelCompany.Name = "linkLabelCompany";
            this.helpProvider.SetShowHelp(this.linkLabelCompany, ((bool)(resources.GetObject("linkLabelCompany.ShowHelp"))));
            this.linkLabelCompany.TabStop = true;
            this.toolTip.SetToolTip(this.linkLabelCompany, resources.GetString("linkLabelCompany.ToolTip"));
            this.linkLabelCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCompany_LinkClicked);
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.tableLayoutPanel.SetColumnSpan(this.labelDescription, 2);
            this.helpProvider.SetHelpKeyword(this.labelDescription, resources.GetString("labelDescription.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelDescription.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelDescription, resources.GetString("labelDescription.HelpString"));
            this.labelDescription.Name = "labelDescription";
            this.helpProvider.SetShowHelp(this.labelDescription, ((bool)(resources.GetObject("labelDescription.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelDescription, resources.GetString("labelDescription.ToolTip"));
            // 
            // labelDisclaimer
            // 
            resources.ApplyResources(this.labelDisclaimer, "labelDisclaimer");
            this.helpProvider.SetHelpKeyword(this.labelDisclaimer, resources.GetString("labelDisclaimer.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelDisclaimer, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelDisclaimer.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelDisclaimer, resources.GetString("labelDisclaimer.HelpString"));
            this.labelDisclaimer.Name = "labelDisclaimer";
            this.helpProvider.SetShowHelp(this.labelDisclaimer, ((bool)(resources.GetObject("labelDisclaimer.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelDisclaimer, resources.GetString("labelDisclaimer.ToolTip"));
            // 
            // labelDotNet
            // 
            resources.ApplyResources(this.labelDotNet, "labelDotNet");
            this.helpProvider.SetHelpKeyword(this.labelDotNet, resources.GetString("labelDotNet.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelDotNet, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelDotNet.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelDotNet, resources.GetString("labelDotNet.HelpString"));
            this.labelDotNet.Name = "labelDotNet";
            this.helpProvider.SetShowHelp(this.labelDotNet, ((bool)(resources.GetObject("labelDotNet.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelDotNet, resources.GetString("labelDotNet.ToolTip"));
            // 
            // linkLabelDotNet
            // 
            resources.ApplyResources(this.linkLabelDotNet, "linkLabelDotNet");
            this.helpProvider.SetHelpKeyword(this.linkLabelDotNet, resources.GetString("linkLabelDotNet.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.linkLabelDotNet, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("linkLabelDotNet.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.linkLabelDotNet, resources.GetString("linkLabelDotNet.HelpString"));
            this.linkLabelDotNet.Name = "linkLabelDotNet";
            this.helpProvider.SetShowHelp(this.linkLabelDotNet, ((bool)(resources.GetObject("linkLabelDotNet.ShowHelp"))));
            this.linkLabelDotNet.TabStop = true;
            this.toolTip.SetToolTip(this.linkLabelDotNet, resources.GetString("linkLabelDotNet.ToolTip"));
            this.linkLabelDotNet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDotNet_LinkClicked);
            // 
            // labelDotNetPresent
            // 
            resources.ApplyResources(this.labelDotNetPresent, "labelDotNetPresent");
            this.helpProvider.SetHelpKeyword(this.labelDotNetPresent, resources.GetString("labelDotNetPresent.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelDotNetPresent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelDotNetPresent.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelDotNetPresent, resources.GetString("labelDotNetPresent.HelpString"));
            this.labelDotNetPresent.Name = "labelDotNetPresent";
            this.helpProvider.SetShowHelp(this.labelDotNetPresent, ((bool)(resources.GetObject("labelDotNetPresent.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelDotNetPresent, resources.GetString("labelDotNetPresent.ToolTip"));
            // 
            // labelDotNetOnMachine
            // 
            resources.ApplyResources(this.labelDotNetOnMachine, "labelDotNetOnMachine");
            this.helpProvider.SetHelpKeyword(this.labelDotNetOnMachine, resources.GetString("labelDotNetOnMachine.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelDotNetOnMachine, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelDotNetOnMachine.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelDotNetOnMachine, resources.GetString("labelDotNetOnMachine.HelpString"));
            this.labelDotNetOnMachine.Name = "labelDotNetOnMachine";
            this.helpProvider.SetShowHelp(this.labelDotNetOnMachine, ((bool)(resources.GetObject("labelDotNetOnMachine.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelDotNetOnMachine, resources.GetString("labelDotNetOnMachine.ToolTip"));
            // 
            // imageListApplications
            // 
            this.imageListApplications.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListApplications.ImageStream")));
            this.imageListApplications.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListApplications.Images.SetKeyName(0, "DiversityAgents.ico");
            this.imageListApplications.Images.SetKeyName(1, "DiversityCollection.ico");
            this.imageListApplications.Images.SetKeyName(2, "DiversityEcology.ico");
            this.imageListApplications.Images.SetKeyName(3, "DiversityExsiccateae.ico");
            this.imageListApplications.Images.SetKeyName(4, "DiversityGazetteer.ico");
            this.imageListApplications.Images.SetKeyName(5, "DiversityHabitats.ico");
            this.imageListApplications.Images.SetKeyName(6, "DiversityProjects.ico");
            this.imageListApplications.Images.SetKeyName(7, "DiversityReferences.ICO");
            this.imageListApplications.Images.SetKeyName(8, "DiversityResources.ico");
            this.imageListApplications.Images.SetKeyName(9, "DiversityTaxonNames.ico");
            this.imageListApplications.Images.SetKeyName(10, "DiversityUsers.ico");
            this.imageListApplications.Images.SetKeyName(11, "WelsaDex.ico");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // FormAbout
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// ControlBox is off, so this button is the form's own way to close, and it is also the
        /// AcceptButton that Enter triggers.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void linkLabelCompany_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The visible link text itself is the target handed to the shell.
            string url = linkLabelCompany.Text;
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                // Process.Start can throw a Win32Exception on Windows NT 
                // and later when a browser is not available. Windows 98 
                // does not have a native shell API to launch a browser, 
                // so a generic Win32Exception is thrown.
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }       

        }

        private void linkLabelLicence_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The visible link text itself is the target handed to the shell.
            string url = linkLabelLicence.Text;
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                // Process.Start can throw a Win32Exception on Windows NT 
                // and later when a browser is not available. Windows 98 
                // does not have a native shell API to launch a browser, 
                // so a generic Win32Exception is thrown.
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }       
        }
        /// <summary>
        /// Call this after the label texts are final, because the height is built from their
        /// current heights.
        /// </summary>
        protected void setSeize()
        {
            // The base width scales with the zoom factor: at 1.5, 355.0 * 1.5 = 532.5 truncates to
            // 532.
            this.Width = (int)(355.0 * FormFunctions.DisplayZoomFactor);
            int H = (int)(110.0 * FormFunctions.DisplayZoomFactor);
            // Adds the heights of the eleven listed controls to the scaled base of 110, which is
            // 110 at a factor of 1.0.
            H = H + this.labelDescription.Height + this.labelAuthorsText.Height + this.labelCompanyText.Height + this.labelCopyrightText.Height +
                this.labelLicenseText.Height + this.labelVersionText.Height + this.linkLabelCompany.Height + this.linkLabelLicence.Height + 
                this.labelProduct.Height + this.labelDisclaimerText.Height + this.buttonOK.Height ;
            this.Height = H;
        }

        private void linkLabelDotNet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens a fixed download page, and any failure is shown as a message.
                System.Diagnostics.Process.Start("https://dotnet.microsoft.com/download/dotnet-framework/net48");
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }
    }
}
