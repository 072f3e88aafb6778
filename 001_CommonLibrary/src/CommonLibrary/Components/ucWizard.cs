/*
 * Hosts a step-by-step wizard that fills its parent: a button bar along the bottom, a splash on
 * the left, a header along the top, a text line above the buttons and a panel holding the one
 * visible step. Steps are registered by name through AddStep, and the first one added is shown.
 * Next and Back ask the current step for consent, resolve its NextStep or BackStep name in Steps,
 * notify it and hand the target to ChangeStep. ChangeStep swaps the panel's single child and, when
 * the new step is disabled, keeps moving in the direction stored in IsNextStep.
 */
using System;
using System.Collections.Generic;
using CommonLibrary.Components.Steps;
using CommonLibrary.Components.Wizard;
using System.Drawing;
using System.Windows.Forms;

namespace CommonLibrary.Components
{
    public class ucWizard : Control
    {
        #region Constructors (1)

        public ucWizard()
        {
            Dock = DockStyle.Fill;
            TabStop = false;

            wizardControl = new ucWizardControl();
            wizardControl.btnBack.Click += new EventHandler(btnBack_Click);
            wizardControl.btnNext.Click += new EventHandler(btnNext_Click);
            wizardControl.Dock = DockStyle.Bottom;
            Controls.Add(wizardControl);

            verticalSplash = new ucWizardVerticalSplash();
            verticalSplash.Dock = DockStyle.Left;
            Controls.Add(verticalSplash);

            wizardSplash = new ucWizardHorizontalSplash();
            wizardSplash.Dock = DockStyle.Top;
            Controls.Add(wizardSplash);

            wizardBottomTextLabel = new Label();
            wizardBottomTextLabel.BackColor = Color.Transparent;
            wizardBottomTextLabel.Padding = new Padding(10, 0, 10, 5);
            wizardBottomTextLabel.Dock = DockStyle.Bottom;
            wizardBottomTextLabel.AutoSize = false;
            Controls.Add(wizardBottomTextLabel);

            wizardControlArea = new Panel();
            wizardControlArea.Dock = DockStyle.Fill;
            // Every step placed in the panel is stretched to fill it by the handler below.
            wizardControlArea.ControlAdded += new ControlEventHandler(wizardControlArea_ControlAdded);
            Controls.Add(wizardControlArea);
            ParentChanged += new EventHandler(ucWizard_ParentChanged);
        }

        /// <summary>
        /// Runs each time the wizard is reparented; once it sits inside a Form, pressing Escape on
        /// that form clicks btnClose. If the new parent is not yet inside a form, FindForm returns
        /// null and nothing is set until the parent changes again.
        /// </summary>
        private void ucWizard_ParentChanged(object sender, EventArgs e)
        {
            Form parentForm = FindForm();
            if (parentForm != null)
            {
                parentForm.CancelButton = wizardControl.btnClose;
            }
        }

        #endregion Constructors

        #region Events and Delegates (4)

        void btnNext_Click(object sender, EventArgs e)
        {
            Next();
        }

        void btnBack_Click(object sender, EventArgs e)
        {
            Back();
        }

        /// <summary>
        /// Moves forward only when the panel shows a ucStep, that step's OnBeforeStepChange(true)
        /// returns true and its NextStep names a registered step; otherwise nothing changes. The
        /// direction flag is set first so that ChangeStep, if it lands on a disabled step, keeps
        /// going forward.
        /// </summary>
        public void Next()
        {
            IsNextStep = true;
            if (wizardControlArea.Controls.Count > 0)
            {
                ucStep step = wizardControlArea.Controls[0] as ucStep;
                if (step != null && step.OnBeforeStepChange(true))
                {
                    //step.NextStep could be Null
                    if (step.NextStep != null && Steps.ContainsKey(step.NextStep))
                    {
                        ucStep nextStep = Steps[step.NextStep];
                        // The outgoing step is told of the change before the new one takes its
                        // place.
                        step.OnAfterStepChange(true);
                        ChangeStep(nextStep);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no step has been registered or the name is unknown.
        /// </summary>
        public ucStep GetStep(string stepName)
        {
            ucStep step = null;

            if (Steps != null && Steps.ContainsKey(stepName))
            {
                step = Steps[stepName];
            }

            return step;
        }

        /// <summary>
        /// Jumps straight to a named step without asking the current step's OnBeforeStepChange,
        /// though that step still gets OnAfterStepChange(true). Unknown names are ignored. With the
        /// direction set to forward, a disabled target is passed through along its NextStep chain.
        /// Naming the step already shown still fires OnAfterStepChange, while ChangeStep leaves the
        /// panel as it is.
        /// </summary>
        public void SetCurrentStep(string stepName)
        {
            IsNextStep = true;
            if (Steps != null && Steps.ContainsKey(stepName))
            {
                ucStep oldStep = GetCurrentStep() as ucStep;
                ucStep newStep = Steps[stepName];
                if (oldStep != null)
                    oldStep.OnAfterStepChange(true);
                ChangeStep(newStep);
            }
        }

        /// <summary>
        /// Mirror of Next using BackStep and false; clearing IsNextStep makes ChangeStep pass
        /// disabled steps going backwards.
        /// </summary>
        public void Back()
        {
            IsNextStep = false;
            if (wizardControlArea.Controls.Count > 0)
            {
                ucStep step = wizardControlArea.Controls[0] as ucStep;
                if (step != null && step.OnBeforeStepChange(false))
                {
                    //step.BackStep could be Null
                    if (step.BackStep != null && Steps.ContainsKey(step.BackStep))
                    {
                        step.OnAfterStepChange(false);
                        ChangeStep(Steps[step.BackStep]);
                    }
                }
            }
        }

        /// <summary>
        /// Bringing each new child to the front pushes earlier children further back in the
        /// z-order, and WinForms docks from the back, so space is claimed in the order the
        /// constructor adds them: button bar, left splash over the remaining height, top header,
        /// bottom text above the buttons, then the fill panel.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.BringToFront();
            base.OnControlAdded(e);
        }

        /// <summary>
        /// Only the panel's own children come through here, so every step fills the content area
        /// whatever its own Dock setting was.
        /// </summary>
        void wizardControlArea_ControlAdded(object sender, ControlEventArgs e)
        {
            e.Control.Dock = DockStyle.Fill;
        }

        #endregion Events and Delegates 

        #region Properties (21) 


        /// <summary>
        /// Keyed by each step's Name; stays null until the first AddStep unless a caller assigns
        /// it.
        /// </summary>
        public Dictionary<string, ucStep> Steps
        {
            get;
            set;
        }

        /// <summary>
        /// Direction of the last navigation request; ChangeStep reads it to decide whether a
        /// disabled step is passed with Next or with Back.
        /// </summary>
        public bool IsNextStep
        {
            get;
            set;
        }

        /// <summary>
        /// This and the following appearance properties store nothing themselves; each reads and
        /// writes the matching setting on the header splash, the button bar, the content panel or
        /// the left splash.
        /// </summary>
        public string StepTitle
        {
            get
            {
                return wizardSplash.Title;
            }
            set
            {
                wizardSplash.Title = value;
            }
        }

        public string StepTitleDescription
        {	 
            get
            {
                return wizardSplash.TitleDescription;
            }
            set
            {
                wizardSplash.TitleDescription = value;
            }
        }

        public string StepBottomText
        {
            get
            {
                return wizardBottomTextLabel.Text;
            }
            set
            {
                wizardBottomTextLabel.Text = value;
            }
        }

        public Image StepIcon
        {
            get
            {
                return wizardSplash.StepIcon;
            }
            set
            {
                wizardSplash.StepIcon = value;
            }
        }

        public Point StepIconPosition
        {
            get
            {
                return wizardSplash.StepIconPosition;
            }
            set
            {
                wizardSplash.StepIconPosition = value;
            }
        }

        public Color StepHeadColor
        {
            get
            {
                return wizardSplash.BackgroundColor;
            }
            set
            {
                wizardSplash.BackgroundColor = value;
            }
        }

        public Image StepHeadBackgroundImage
        {
            get
            {
                return wizardSplash._BackgroundImage;
            }
            set
            {
                wizardSplash._BackgroundImage = value;
            }
        }

        public Color StepHeadTextColor
        {
            get
            {
                return wizardSplash.TextColor;
            }
            set
            {
                wizardSplash.TextColor = value;
            }
        }

        public Color StepHeaderBorderColor
        {
            get
            {
                return wizardSplash.BorderBottomColor;
            }
            set
            {
                wizardSplash.BorderBottomColor = value;
            }
        }

        public Color StepControlsBorderColorLight
        {
            get
            {
                return wizardControl.borderTopColorLight;
            }
            set
            {
                wizardControl.borderTopColorLight = value;
            }
        }

        public Color StepControlsBorderColorDark
        {
            get
            {
                return wizardControl.borderTopColorDark;
            }
            set
            {
                wizardControl.borderTopColorDark = value;
            }
        }

        /// <summary>
        /// Besides the panel colour, the bottom text line takes the same background and shortens
        /// overflowing text with an ellipsis, so it blends into the content area.
        /// </summary>
        public Color StepBackground
        {
            get
            {
                return wizardControlArea.BackColor;
            }
            set
            {
                wizardControlArea.BackColor = value;

                if (wizardBottomTextLabel != null)
                {
                    wizardBottomTextLabel.AutoEllipsis = true;
                    wizardBottomTextLabel.BackColor = wizardControlArea.BackColor;
                }
            }
        }

        public Image StepControlBackgroundImage
        {
            get
            {
                return wizardControl._BackgroundImage;
            }
            set
            {
                wizardControl._BackgroundImage = value;
            }
        }

        public Color HomeLinkColor
        {
            get
            {
                return wizardControl.lnkColor;
            }
            set
            {
                wizardControl.lnkColor = value;
            }
        }

        public ucWizardVerticalSplash.SplashType SplashType
        {
            get
            {
                return verticalSplash.GetSplashType();
            }
            set
            {
                verticalSplash.SetSplashType(value);
            }
        }

        /// <summary>
        /// The left splash image setters cast to Bitmap, so the value must be a Bitmap or null;
        /// these and the colour setters repaint the splash so a change shows at once.
        /// </summary>
        public Image LeftSplashImageCenterNormal
        {
            get
            {
                return verticalSplash.ImageCenterSplashNormal;
            }
            set
            {
                verticalSplash.ImageCenterSplashNormal = (Bitmap)value;
                verticalSplash.Invalidate();
            }
        }

        public Image LeftSplashImageTopNormal
        {
            get
            {
                return verticalSplash.ImageTopSplashNormal;
            }
            set
            {
                verticalSplash.ImageTopSplashNormal = (Bitmap)value;
                verticalSplash.Invalidate();
            }
        }

        public Image LeftSplashImageBottomNormal
        {
            get
            {
                return verticalSplash.ImageBottomSplashNormal;
            }
            set
            {
                verticalSplash.ImageBottomSplashNormal = (Bitmap)value;
                verticalSplash.Invalidate();
            }
        }

        public Color LeftSplashTopColorNormal
        {
            get
            {
                return verticalSplash.TopBackGroundNormal;
            }
            set
            {
                verticalSplash.TopBackGroundNormal = value;
                verticalSplash.Invalidate();
            }
        }

        public Color LeftSplashBottomColorNormal
        {
            get
            {
                return verticalSplash.BottomBackGroundNormal;
            }
            set
            {
                verticalSplash.BottomBackGroundNormal = value;
                verticalSplash.Invalidate();
            }
        }

        public Image LeftSplashImageBgTile
        {
            get
            {
                return verticalSplash.ImageBgTile;
            }
            set
            {
                verticalSplash.ImageBgTile = (Bitmap)value;
                verticalSplash.Invalidate();
            }
        }

        public Image LeftSplashImageCenterSmall
        {
            get
            {
                return verticalSplash.ImageCenterSplashSmall;
            }
            set
            {
                verticalSplash.ImageCenterSplashSmall = (Bitmap)value;
                verticalSplash.Invalidate();
            }
        }

        public Image LeftSplashImageTopSmall
        {
            get
            {
                return verticalSplash.ImageTopSplashSmall;
            }
            set
            {
                verticalSplash.ImageTopSplashSmall = (Bitmap)value;
                verticalSplash.Invalidate();
            }
        }

        public Image LeftSplashImageBottomSmall
        {
            get
            {
                return verticalSplash.ImageBottomSplashSmall;
            }
            set
            {
                verticalSplash.ImageBottomSplashSmall = (Bitmap)value;
                verticalSplash.Invalidate();
            }
        }

        public Color LeftSplashTopColorSmall
        {
            get
            {
                return verticalSplash.TopBackGroundSmall;
            }
            set
            {
                verticalSplash.TopBackGroundSmall = value;
                verticalSplash.Invalidate();
            }
        }

        public Color LeftSplashBottomColorSmall
        {
            get
            {
                return verticalSplash.BottomBackGroundSmall;
            }
            set
            {
                verticalSplash.BottomBackGroundSmall = value;
                verticalSplash.Invalidate();
            }
        }

        #endregion Properties 

        #region Public Methods (5) 

        /// <summary>
        /// Adds the step.
        /// </summary>
        /// <param name="step">The step.</param>
        public void AddStep(ucStep step)
        {
            // The dictionary is created on first use, so a wizard with no steps keeps Steps null.
            if (Steps == null)
            {
                Steps = new Dictionary<string, ucStep>();
            }

            // A step whose Name is already registered replaces the earlier entry in the
            // dictionary.
            Steps[step.Name] = step;

            // A step is shown only while the panel is empty, which holds for the first step added
            // and the first one after Clear.
            if (wizardControlArea.Controls.Count == 0)
            {
                ChangeStep(step);
            }
        }

        /// <summary>
        /// Changes the step.
        /// </summary>
        /// <param name="step">The step.</param>
        public void ChangeStep(ucStep step)
        {
            // The bottom text line follows the target step's ShowBottomLine even when that step is
            // already displayed.
            wizardBottomTextLabel.Visible = step.ShowBottomLine;
            //Check if we have any controls
            if (wizardControlArea.Controls.Count > 0)
            {
                //Check to make sure that the controls added is not the
                //one we are about to add
                Control oldControl = wizardControlArea.Controls[0];

                // Asking for the step already shown changes nothing, and its IsEnable is not
                // checked.
                if (oldControl != step)
                {
                    // Adding before removing appends the new step after the old one; removing the
                    // old then leaves the new step at index 0, where Next, Back and GetCurrentStep
                    // look for the current step.
                    this.wizardControlArea.Controls.Add(step);
                    this.wizardControlArea.Controls.Remove(oldControl);

                    // A disabled step is passed by navigating again from it. Example: with A, B, C
                    // linked in order and B disabled, Next on A shows B, sees IsEnable false and
                    // calls Next, which asks B's OnBeforeStepChange and moves on to C. If B's link
                    // is unset or its check refuses, the wizard stays on B.
                    if (!step.IsEnable)
                    {
                        if (IsNextStep)
                        {
                            Next();
                        }
                        else
                        {
                            Back();
                        }
                    }
                }
            }
            else
            {
                // The first step put into an empty panel skips the IsEnable check, so it appears
                // even when disabled.
                this.wizardControlArea.Controls.Add(step);
            }
        }

        /// <summary>
        /// Gets the current step.
        /// </summary>
        /// <returns></returns>
        public Control GetCurrentStep()
        {
            // Returns null while the panel is empty; otherwise whatever control sits at index 0,
            // which need not be a ucStep.
            Control control = null;
            if (wizardControlArea.Controls.Count > 0)
            {
                control = wizardControlArea.Controls[0];
            }

            return control;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // The shown step leaves the panel before every registered step is disposed and its
            // entry set to null.
            wizardControlArea.Controls.Clear();
            if (Steps != null)
            {
                // Keys are copied first so the loop can assign to Steps without enumerating the
                // dictionary it is changing.
                List<string> keys = new List<string>(Steps.Keys);
                foreach (string key in keys)
                {
                    if (Steps[key] != null)
                    {
                        Steps[key].Dispose();
                        Steps[key] = null;
                    }
                }
                // Steps ends up empty rather than null, so the next AddStep reuses it and shows
                // its step straight away.
                Steps.Clear();
                GC.Collect();
            }
        }

        #endregion Public Methods 

        #region Fields (6) 

        /// <summary>
        /// Public so callers can reach the bar directly; the constructor wires its btnBack and
        /// btnNext to Back and Next, and btnClose becomes the form's cancel button.
        /// </summary>
        public ucWizardControl wizardControl;

        /// <summary>
        /// Created once in the constructor and never replaced; the pass-through properties above
        /// rely on them being set.
        /// </summary>
        Label wizardBottomTextLabel { get; set; }
        Panel wizardControlArea { get; set; }
        ucWizardHorizontalSplash wizardSplash { get; set; }
        ucWizardVerticalSplash verticalSplash { get; set; }


        #endregion Fields 
    }
}
