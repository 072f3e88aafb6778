/*
 * Base for wizard pages hosted inside a ucWizard. A step finds its wizard by walking up the Parent
 * chain and pushes its title texts and splash type to it. It also exposes hooks for navigation:
 * OnBeforeStepChange lets subscribers veto a move through a ref flag, and OnAfterStepChange
 * reports it. Adding the step to a parent loads and shows it when it is enabled, while removing it
 * calls DisposeResources, so a step's life on screen follows its parenting.
 */
using System;
using System.Windows.Forms;
using CommonLibrary.Components.Wizard;
using System.Drawing.Drawing2D;
using System.Windows;
using CommonLibrary.Classes;

namespace CommonLibrary.Components.Steps
{
    public class ucStep : UserControl
    {
        /// <summary>
        /// Subscribers set cancel to true to block the move; next is true for forward and false for
        /// backward.
        /// </summary>
        public delegate void BeforeStepChangeEventHandler(ucStep step, bool next, ref bool cancel);
        public delegate void AfterStepChangeEventHandler(ucStep step, bool next);
        public delegate void OnLoadStepEventHandler(ucStep step);
        public delegate void OnShowStepEventHandler(ucStep step);
 
        /// <summary>
        /// Set to true from the Disposed event.
        /// </summary>
        public bool isDisposed = false;

        #region стандартные настройки
        public string Name { get; set; }
        public string NextStep { get; set; }
        public string BackStep { get; set; }
        public bool ShowBottomLine = true;
        public ucWizardVerticalSplash.SplashType SplashType = ucWizardVerticalSplash.SplashType.Normal;
        #endregion

        /// <summary>
        /// Setting any of the three texts pushes all three to the wizard when one is found; without
        /// a wizard the value is only stored.
        /// </summary>
        public virtual string StepTitle
        { 
            get
            {
                return stepTitle;
            }
            set
            {
                stepTitle = value;
                UpdateStepText();
            }
        }
        public virtual string StepTitleDescription
        {
            get
            {
                return stepTitleDescription;
            }
            set
            {
                stepTitleDescription = value;
                UpdateStepText();
            }
        }
        public virtual string StepBottomText
        { 
            get
            {
                return stepBottomText;
            }
            set
            {
                stepBottomText = value;
                UpdateStepText();
            }
        }

        #region события
        public event BeforeStepChangeEventHandler BeforeStepChange;
        public event AfterStepChangeEventHandler AfterStepChange;
        public event OnLoadStepEventHandler OnLoadStep;
        public event OnShowStepEventHandler OnShowStep;

        #endregion

        private string stepTitle = "";
        private string stepTitleDescription = "";
        private string stepBottomText = "";
        private bool isenable = true;

        public ucStep() : base()
        {
            base.DoubleBuffered = true;
            this.Padding = new Padding(10, 10, 10, 5);
            this.Disposed += new EventHandler(ucStep_Disposed);
        }

        private void ucStep_Disposed(object sender, EventArgs e)
        {
            isDisposed = true;

            GC.SuppressFinalize(this);
        }

        #region методы перехода в/из шага
        /// <summary>
        /// Returns true when the move may proceed. All subscribers share the same flag, so any one
        /// of them setting cancel blocks the move, unless a later subscriber sets it back.
        /// </summary>
        public virtual bool OnBeforeStepChange(bool isnext)
        {
            bool cancel = false;
                if (BeforeStepChange != null)
                {
                    BeforeStepChange(this,isnext, ref cancel);
                }
            return !cancel;
        }
        public virtual void OnAfterStepChange(bool isnext)
        {
            if (AfterStepChange != null)
            {
                AfterStepChange(this, isnext);
            }
        }

        /// <summary>
        /// Disabling the step that is currently shown sends the wizard Back; a disabled step is
        /// also not loaded or shown in OnParentChanged.
        /// </summary>
        public virtual bool IsEnable
        {
            get
            {
                return isenable;
            }
            set
            {
                this.isenable = value;
                if (!this.isenable && this.GetWizard() != null && this.GetWizard().GetCurrentStep() == this)
                {
                    this.GetWizard().Back();
                }
            }
        }
        #endregion

        /// <summary>
        /// Forces a full repaint after a resize.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            this.Invalidate();

            base.OnSizeChanged(e);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucStep
            // 
            this.Name = "ucStep";
            this.Padding = new Padding(10, 10, 10, 5);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A null parent means the step was removed from its host, so its resources are released. A
        /// non-null parent on an enabled step raises OnLoadStep and then ShowStep, so the step is
        /// reloaded and shown each time the wizard attaches it.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (this.Parent == null)
            {
                DisposeResources();
            }
            else if (IsEnable)
            {
                if (this.OnLoadStep != null)
                {
                    OnLoadStep(this);
                }
                ShowStep();
            }

            base.OnParentChanged(e);
        }

        /// <summary>
        /// Sets the wizard's splash type and texts, then raises OnShowStep; derived steps adjust
        /// their buttons and then call this.
        /// </summary>
        public virtual void ShowStep()
        {
            var wizard = GetWizard();
            if (wizard != null)
            {
                wizard.SplashType = SplashType;
            }
            this.UpdateStepText();

            if (OnShowStep != null)
            {
                OnShowStep(this);
            }
        }

        public void UpdateStepText()
        {
            var wizard = GetWizard();
            if (wizard != null)
            {
                wizard.StepTitle = StepTitle;
                wizard.StepTitleDescription = StepTitleDescription;
                wizard.StepBottomText = StepBottomText;
            }
        }

        /// <summary>
        /// Empty hook for derived steps, called when the step is removed from its parent.
        /// </summary>
        public virtual void DisposeResources()
        {}

        /// <summary>
        /// Stops at the first ucWizard ancestor or at the top of the chain, returning null when no
        /// ancestor is a ucWizard.
        /// </summary>
        public ucWizard GetWizard()
        {
            Control obj = this;
            while (obj.Parent != null && !(obj is ucWizard))
            {
                obj = obj.Parent;
            }
            return obj as ucWizard;
        }

        /// <summary>
        /// Returns false and changes nothing when no wizard is found.
        /// </summary>
        public bool BtnsEnableChange(bool btnBackEnable, bool btnNextEnable)
        {
            bool res = false;
            var wizard = this.GetWizard();
            if (wizard != null)
            {
                wizard.wizardControl.btnBack.Enabled = btnBackEnable;
                wizard.wizardControl.btnNext.Enabled = btnNextEnable;
                res = true;
            }
            return res;
        }
    }
}
