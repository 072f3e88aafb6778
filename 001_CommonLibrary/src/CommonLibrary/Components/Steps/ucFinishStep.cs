/*
 * Final wizard step offering three actions: open the output folder, start a new task, or send
 * feedback. The output folder is read from the shared TargetFolderSettings whenever it is needed,
 * so it reflects what the target-folder step last saved. Starting a new task goes through the
 * wizard's Next, which fires BeforeStepChange; that handler disables the buttons and raises
 * ReInitApp so the host can reset the application.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Helpers;

namespace CommonLibrary.Components.Steps
{
  public class ucFinishStep : ucStep
  {
    public event EventHandler ReInitApp;

    /// <summary>
    /// Read from the settings on every access rather than cached.
    /// </summary>
    public string TargetFolder
    {
      get { return CommonLibrary.BaseClasses.BaseSettings<TargetFolderSettings>.GetSettings().TargetFolder; }
    }
    
    /// <summary>
    /// Heading text shown above the action buttons, settable by the host.
    /// </summary>
    public string TopText
    {
      get
        {
          return lblFinishInformation.Text;
        }
      set
      {
          lblFinishInformation.Text = value;
      }
    }

    /// <summary>
    /// Button and label texts come from Strings, replacing the designer defaults.
    /// </summary>
    public ucFinishStep() : base()
    {
      InitializeComponent();
      this.btnOpenResult.Text = Strings.FINISH_BTN_EXPLORE;
      this.lblRsultDescription.Text = Strings.FINISH_DES_EXPLORE;
      this.btnOpenResult.Click += new System.EventHandler(this.btnOpenResult_Click);
      this.btnNewAction.Text = Strings.FINISH_BTN_NEWTASK;
      this.lblNewTaskDescription.Text = Strings.FINISH_DES_NEWTASK;
      this.btnNewAction.Click += new System.EventHandler(this.btnNewAction_Click);
      this.btnFeedback.Text = Strings.FINISH_BTN_FEEDBACK;
      this.lblFeedbackDescription.Text = Strings.FINISH_DES_FEEDBACK;
      this.btnFeedback.Click += new System.EventHandler(this.btnFeedback_Click);
      this.BeforeStepChange += new BeforeStepChangeEventHandler(ucFinishStep_BeforeStepChange);
    }

    /// <summary>
    /// Only a forward move with a ReInitApp subscriber triggers the reset. The buttons are disabled
    /// first so they cannot be pressed again while the host reinitialises; ShowStep re-enables
    /// them.
    /// </summary>
    private void ucFinishStep_BeforeStepChange(ucStep step, bool next, ref bool cancel)
    {
        if (ReInitApp != null&next)
        {
            this.btnFeedback.Enabled = false;
            this.btnNewAction.Enabled = false;
            this.btnOpenResult.Enabled = false;

            ReInitApp(null,null);
        }
    }

    private void btnFeedback_Click(object sender, EventArgs e)
    {
        UrlHelper.OpenUrl(UrlHelper.UrlType.Feedback);
    }

    /// <summary>
    /// Virtual so derived steps can open something else. It launches explorer on Windows NT
    /// platforms and xdg-open elsewhere. An empty folder does nothing, and a launch failure is
    /// shown as a message instead of propagating.
    /// </summary>
    protected virtual void btnOpenResult_Click(object sender, EventArgs e)
    {
      try
      {
        if (!string.IsNullOrEmpty(TargetFolder))
        {
          Process.Start(Environment.OSVersion.Platform == PlatformID.Win32NT ? "explorer" : "xdg-open",TargetFolder);
        }
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// The wizard's Next raises BeforeStepChange with next set, which is what leads to ReInitApp.
    /// </summary>
    private void btnNewAction_Click(object sender, EventArgs e)
    {
        if (this.GetWizard() != null)
            this.GetWizard().Next();
    }

    /// <summary>
    /// Next is disabled because this is the last step; the action buttons are re-enabled in case a
    /// previous reset disabled them.
    /// </summary>
    public override void ShowStep()
    {
        this.btnFeedback.Enabled = true;
        this.btnNewAction.Enabled = true;
        this.btnOpenResult.Enabled = true;
        if (this.GetWizard() != null)
        {
            this.GetWizard().wizardControl.btnBack.Enabled = true;
            this.GetWizard().wizardControl.btnNext.Enabled = false;
        }
        base.ShowStep();
    }

    private System.ComponentModel.IContainer components = null;
    private ucWrapLabel lblFinishInformation;
    private System.Windows.Forms.Panel pnlBtnsSet;
    private System.Windows.Forms.Button btnNewAction;
    private System.Windows.Forms.Button btnFeedback;
    /// <summary>
    /// Protected so derived steps that override the click handler can reach the button.
    /// </summary>
    protected System.Windows.Forms.Button btnOpenResult;
    private System.Windows.Forms.Label lblFeedbackDescription;
    private System.Windows.Forms.Label lblRsultDescription;
    private System.Windows.Forms.Label lblNewTaskDescription;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.pnlBtnsSet = new System.Windows.Forms.Panel();
            this.lblFeedbackDescription = new System.Windows.Forms.Label();
            this.lblRsultDescription = new System.Windows.Forms.Label();
            this.btnFeedback = new System.Windows.Forms.Button();
            this.btnOpenResult = new System.Windows.Forms.Button();
            this.btnNewAction = new System.Windows.Forms.Button();
            this.lblFinishInformation = new CommonLibrary.Components.Steps.ucWrapLabel();
            this.lblNewTaskDescription = new System.Windows.Forms.Label();
            this.pnlBtnsSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBtnsSet
            // 
            this.pnlBtnsSet.Controls.Add(this.lblNewTaskDescription);
            this.pnlBtnsSet.Controls.Add(this.lblFeedbackDescription);
            this.pnlBtnsSet.Controls.Add(this.lblRsultDescription);
            this.pnlBtnsSet.Controls.Add(this.btnFeedback);
            this.pnlBtnsSet.Controls.Add(this.btnOpenResult);
            this.pnlBtnsSet.Controls.Add(this.btnNewAction);
            this.pnlBtnsSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtnsSet.Location = new System.Drawing.Point(10, 20);
            this.pnlBtnsSet.Name = "pnlBtnsSet";
            this.pnlBtnsSet.Size = new System.Drawing.Size(630, 372);
            this.pnlBtnsSet.TabIndex = 3;
            // 
            // lblFeedbackDescription
            // 
            this.lblFeedbackDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFeedbackDescription.Location = new System.Drawing.Point(291, 125);
            this.lblFeedbackDescription.Name = "lblFeedbackDescription";
            this.lblFeedbackDescription.Size = new System.Drawing.Size(304, 78);
            this.lblFeedbackDescription.TabIndex = 4;
            this.lblFeedbackDescription.Text = "We put great effort in our work and we would really like to know you impressions " +
    "and advice. Please feel free to leave your comment!";
            // 
            // lblRsultDescription
            // 
            this.lblRsultDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRsultDescription.Location = new System.Drawing.Point(291, 45);
            this.lblRsultDescription.Name = "lblRsultDescription";
            this.lblRsultDescription.Size = new System.Drawing.Size(304, 41);
            this.lblRsultDescription.TabIndex = 3;
            this.lblRsultDescription.Text = "Open Windows Explorer to see the files.";
            // 
            // btnFeedback
            // 
            this.btnFeedback.Location = new System.Drawing.Point(40, 120);
            this.btnFeedback.Name = "btnFeedback";
            this.btnFeedback.Size = new System.Drawing.Size(245, 23);
            this.btnFeedback.TabIndex = 2;
            this.btnFeedback.Text = "Send your feedback to us!";
            this.btnFeedback.UseVisualStyleBackColor = true;
            // 
            // btnOpenResult
            // 
            this.btnOpenResult.Location = new System.Drawing.Point(40, 40);
            this.btnOpenResult.Name = "btnOpenResult";
            this.btnOpenResult.Size = new System.Drawing.Size(245, 23);
            this.btnOpenResult.TabIndex = 1;
            this.btnOpenResult.Text = "Open the folder with the result";
            this.btnOpenResult.UseVisualStyleBackColor = true;
            // 
            // btnNewAction
            // 
            this.btnNewAction.Location = new System.Drawing.Point(40, 81);
            this.btnNewAction.Name = "btnNewAction";
            this.btnNewAction.Size = new System.Drawing.Size(245, 23);
            this.btnNewAction.TabIndex = 0;
            this.btnNewAction.Text = "New task";
            this.btnNewAction.UseVisualStyleBackColor = true;
            // 
            // lblFinishInformation
            // 
            this.lblFinishInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFinishInformation.Location = new System.Drawing.Point(10, 10);
            this.lblFinishInformation.Name = "lblFinishInformation";
            this.lblFinishInformation.Size = new System.Drawing.Size(630, 10);
            this.lblFinishInformation.TabIndex = 2;
            // 
            // lblNewTaskDescription
            // 
            this.lblNewTaskDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNewTaskDescription.Location = new System.Drawing.Point(291, 86);
            this.lblNewTaskDescription.Name = "lblNewTaskDescription";
            this.lblNewTaskDescription.Size = new System.Drawing.Size(304, 39);
            this.lblNewTaskDescription.TabIndex = 5;
            this.lblNewTaskDescription.Text = "Go to first Step and run another task";
            // 
            // ucFinishStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBtnsSet);
            this.Controls.Add(this.lblFinishInformation);
            this.Name = "ucFinishStep";
            this.Size = new System.Drawing.Size(650, 397);
            this.pnlBtnsSet.ResumeLayout(false);
            this.ResumeLayout(false);

    }


    #endregion
  }

}
