/*
 * Builds and runs the recovery wizard. The constructor either shows an optional splash, or calls
 * CreateSignatureList and Init directly. Init creates every step, links the steps through NextStep
 * and BackStep names, and registers them with the Wizard. OnLoad shows a trial dialog for
 * unregistered copies and starts a background update query. Most routing is decided at run time by
 * BeforeStepChange handlers, which rewrite the next and back names and pass the chosen drive, file
 * list or preset from one step to the next. The step fields are the state these handlers share,
 * and Init rebuilds all of them when the finish step raises ReInitApp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.BaseForms;
using CommonLibrary.Components.Steps;
using DataRecovery.Classes;
using DataRecovery.Forms.Trial;
using DataRecovery.Properties;
using DataRecovery.Splash;
using DataRecovery.Steps;
using System.Collections.Generic;
using System.ComponentModel;
using CommonLibrary.Classes;
using CommonLibrary.Helpers;
using System.Net;

namespace DataRecovery
{
    /// <summary>
    /// The wizard control and its navigation come from BaseWizardForm; this class only fills it
    /// with steps and routing.
    /// </summary>
    public class MainForm : BaseWizardForm
    {
        #region Steps
        /// <summary>
        /// Each Init run replaces every one of these fields with a new instance, so code holding an
        /// older reference sees a step from an earlier run.
        /// </summary>
        public StepWelcome stepWelcome;
        public StepRegistration stepRegistration;
        public StepLostFileDrives stepDrives;
        public StepLostFileScan stepFastScan;
        public StepScanVariantsSettings stepScanVariantsSettings;
        public StepRawFileScan stepFullScan;
        public StepLostFileResult stepResult;
        public ucFinishStep stepFinish;
        public StepRawFileType stepRawFileType;
        public StepImageBrowse stepImageBrowse;
        public ucExplorerStep<CopyDamagedFileRecord> stepCopySource;
        public ucTargetFolderStep stepCopyTarget;
        public StepCopyDamagedSettings stepCopySettings;
        public StepCopyDamagedProgress stepCopyProgress;
        #endregion

        /// <summary>
        /// Created in OnLoad; runs the update query off the UI thread.
        /// </summary>
        private BackgroundWorker checkForUpdates;
        private IContainer components = null;

        public MainForm()
        {
            InitializeComponent();

            // The RSA key, in XML RSAKeyValue form, is set on the base form before the splash or
            // Init runs.
            ProgrammSettingsRSAKey = "<RSAKeyValue><Modulus>PUBLIC_KEY_MODULUS_PLACEHOLDER</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            
            // With the splash enabled, SplashForm gets this form and is shown modally. Otherwise
            // signatures and steps are built right here, so the wizard has its steps before the
            // constructor returns.
            if (CommonLibrary.BaseClasses.BaseSettings<Settings>.GetSettings().IsShowSplash)
            {
                SplashForm sp = new SplashForm(this);
                sp.ShowDialog(this);
            }
            else
            {
                CreateSignatureList();
                Init();
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Unregistered copies see the modal trial dialog before the update check starts and
            // before the base load runs.
            if (!RSA.isRegistered)
            {
                using (frmTrial trial = new frmTrial())
                {
                    trial.ShowDialog(this);
                }
            }

            // A new worker is made on each load. DoWork runs on a thread-pool thread and touches
            // no controls.
            checkForUpdates = new BackgroundWorker();
            checkForUpdates.DoWork += checkForUpdates_DoWork;
            checkForUpdates.RunWorkerCompleted += checkForUpdates_RunWorkerCompleted;
            checkForUpdates.RunWorkerAsync();

            // Called last, so Load subscribers run after the trial dialog has closed and the
            // worker has started.
            base.OnLoad(e);
        }

        private void checkForUpdates_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void checkForUpdates_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts empty, so a failure or an empty reply leaves an empty string as the worker
            // result.
            string updates = "";
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // The query joins product and version with an underscore. For example, product
                    // Recovery and version 2.1 give /system/CheckForUpdates?version=Recovery_2.1.
                    string callUrl = UrlHelper.GetUrl(UrlHelper.UrlType.Api) + "/system/CheckForUpdates" +
                                     string.Format("?version={0}_{1}", ProgrammInfo.Instance.Product, ProgrammInfo.Instance.Version);
                    
                    // The blocking download is acceptable here because it runs on the worker
                    // thread. Any exception from building the URL or downloading ends in the catch
                    // below, and the result stays empty.
                    string response = wc.DownloadString(callUrl);
                    if (!string.IsNullOrEmpty(response))
                    {
                        updates = response;
                    }
                }
            }
            catch
            {
            }

            e.Result = updates;
        }

        /// <summary>
        /// Create all signatures
        /// </summary>
        public void CreateSignatureList()
        {
            // Only fills the signature set; the steps come from Init.
            SignaturesHelper.Init();
        }

        /// <summary>
        /// Inititalization
        /// </summary>
        public void Init()
        {
            // Extensions are loaded only while ExtensionsHelper reports it is not yet initialised.
            if (!ExtensionsHelper.isInit)
                ExtensionsHelper.LoadExtensions();

            // Splitting "*.*" on ';' yields a one-element list, so the signature loader gets the
            // single all-files pattern.
            Signatures.LoadSignatures(new List<string>("*.*".Split(';')));

            // Reset so that each new pass through the wizard starts as not recovered.
            Recovery.isRecovered = false;

            // Signatures are initialised here as well, so Init works without a prior
            // CreateSignatureList call and again after ReInitApp.
            SignaturesHelper.Init();

            // Every step gets a Name because steps link to each other by name string, not by
            // reference.
            stepWelcome = new StepWelcome()
                                        {
                                            Name = "stepWelcome",
                                        };

            stepRegistration = new StepRegistration()
                                        {
                                            Name = "stepRegistration",
                                        };

            stepDrives = new StepLostFileDrives()
                                        {
                                            Name = "stepDrives",
                                        };

            stepFastScan = new StepLostFileScan()
                                {
                                    Name = "stepFastScan",
                                };

            // Starts in Explorer mode; the fast and deep scan handlers set the mode again before
            // each visit.
            stepResult = new StepLostFileResult()
                                {
                                    Name = "stepResult",
                                    modelType = LostFileResultModel.ModelType.Explorer
                                };

            stepScanVariantsSettings = new StepScanVariantsSettings()
                                {
                                    Name = "stepScanVariantsSettings"
                                };

            stepFullScan = new StepRawFileScan()
                                {
                                    Name = "stepFullScan"
                                };

            stepRawFileType = new StepRawFileType() { Name = "stepRawFileType" };
            stepImageBrowse = new StepImageBrowse() { Name = "stepImageBrowse" };
            stepCopySource = new ucExplorerStep<CopyDamagedFileRecord>(true, true, "*.*") { Name = "stepCopySource" };
            stepCopyTarget = new ucTargetFolderStep(false) { Name = "stepCopyTarget" };
            stepCopySettings = new StepCopyDamagedSettings() { Name = "stepCopySettings" };
            stepCopyProgress = new StepCopyDamagedProgress() { Name = "stepCopyProgress" };

            stepFinish = new ucFinishStep()
                                {
#pragma warning disable 612,618
                                    Name = "stepFinish",
#pragma warning restore 612,618
                                };

            // The welcome step always leads to registration. Registration's NextStep is replaced
            // by StepWelcome_BeforeStepChange according to the chosen action.
            stepWelcome.NextStep = stepRegistration.Name;
            stepWelcome.StepTitleDescription = "www.product-site.example";
            stepWelcome.BeforeStepChange += StepWelcome_BeforeStepChange;

            stepRegistration.BackStep = stepWelcome.Name;
            stepRegistration.NextStep = stepDrives.Name;

            // On the raw route, the file-type step goes back to registration and forward to the
            // drive list. The drive step then forces the deep scan for this route.
            stepRawFileType.StepTitle = Strings.STEPFILETYPES_TITLEDES;
            stepRawFileType.StepBottomText = Strings.STEPFILETYPES_BOTTOMTEXT;
            stepRawFileType.BackStep = stepRegistration.Name;
            stepRawFileType.NextStep = stepDrives.Name;

            stepImageBrowse.StepTitle = Strings.IMAGEFILES_STEP1_TITLEDES;
            stepImageBrowse.StepBottomText = Strings.IMAGEFILES_STEP1_BOTTOMTEXT;
            // No NextStep is set here. The shared drive handler sets it once it has turned the
            // image file into a drive.
            stepImageBrowse.BackStep = stepRegistration.Name;
            // The image is handled as a drive chosen in the drive list.
            stepImageBrowse.BeforeStepChange += StepDrives_BeforeStepChange;

            // The copy route is a fixed chain: source, target, settings, progress, finish. Each
            // step's Back points one step earlier.
            stepCopySource.StepTitle = Strings.STEPCOPYDAMAGED_STEP1_TITLEDES;
            stepCopySource.StepBottomText = Strings.STEPCOPYDAMAGED_STEP1_BOTTOMTEXT;
            stepCopySource.BackStep = stepRegistration.Name;
            stepCopySource.NextStep = stepCopyTarget.Name;
            stepCopyTarget.StepTitle = Strings.STEPCOPYDAMAGED_STEP2_TITLEDES;
            stepCopyTarget.StepBottomText = Strings.STEPCOPYDAMAGED_STEP2_BOTTOMTEXT;
            stepCopyTarget.BackStep = stepCopySource.Name;
            stepCopyTarget.NextStep = stepCopySettings.Name;
            stepCopySettings.StepTitle = Strings.STEPCOPYDAMAGED_STEP3_TITLEDES;
            stepCopySettings.StepBottomText = Strings.STEPCOPYDAMAGED_STEP3_BOTTOMTEXT;
            stepCopySettings.BackStep = stepCopyTarget.Name;
            stepCopySettings.NextStep = stepCopyProgress.Name;
            stepCopySettings.BeforeStepChange += StepCopySettings_BeforeStepChange;
            stepCopyProgress.StepTitle = Strings.STEPCOPYDAMAGED_STEP4_TITLEDES;
            stepCopyProgress.StepBottomText = Strings.STEPCOPYDAMAGED_STEP4_BOTTOMTEXT;
            stepCopyProgress.BackStep = stepCopySettings.Name;
            stepCopyProgress.NextStep = ((ucStep)stepFinish).Name;
            stepCopyProgress.BeforeStepChange += StepCopyProgress_BeforeStepChange;

            stepDrives.StepTitle = Strings.STEPLOSTFILES_STEP1_TITLEDES;
            stepDrives.StepBottomText = Strings.STEPLOSTFILES_STEP1_BOTTOMTEXT;
            stepDrives.BackStep = stepRegistration.Name;
            // This is only the default forward link. StepDrives_BeforeStepChange overwrites it
            // with the scan-type step or the deep scan.
            stepDrives.NextStep = stepScanVariantsSettings.Name;
            stepDrives.BeforeStepChange += StepDrives_BeforeStepChange;

            stepScanVariantsSettings.StepTitle = Strings.STEPRAWFILES_SETTINGS_TITLEDES;
            stepScanVariantsSettings.StepBottomText = Strings.STEPRAWFILES_SETTINGS_BOTTOMTEXT;
            stepScanVariantsSettings.BackStep = stepDrives.Name;
            // Stays empty until StepScanVariantsSettings_BeforeStepChange picks the fast or the
            // deep scan.
            stepScanVariantsSettings.NextStep = "";
            stepScanVariantsSettings.BeforeStepChange += StepScanVariantsSettings_BeforeStepChange;

            stepFastScan.StepTitle = Strings.STEPLOSTFILES_STEP2_TITLEDES;
            stepFastScan.StepBottomText = Strings.STEPLOSTFILES_STEP2_BOTTOMTEXT;
            stepFastScan.BackStep = stepDrives.Name;
            stepFastScan.NextStep = stepResult.Name;
            stepFastScan.BeforeStepChange += StepFastScan_BeforeStepChange;

            stepResult.StepTitle = Strings.STEPLOSTFILES_STEP3_TITLEDES;
            stepResult.StepBottomText = Strings.STEPLOSTFILES_STEP3_BOTTOMTEXT;
            // The result step gets no static Next or Back. StepResult_BeforeStepChange chooses
            // Next when the step is left.
            stepResult.ShowBottomLine = false;
            stepResult.SplashType = CommonLibrary.Components.Wizard.ucWizardVerticalSplash.SplashType.Small;
            stepResult.BeforeStepChange += StepResult_BeforeStepChange;
            stepFullScan.StepTitle = Strings.STEPRAWFILES_STEP2_TITLEDES;
            stepFullScan.StepBottomText = Strings.STEPRAWFILES_STEP2_BOTTOMTEXT;
            // Both links point at the result step by default. The handlers that route into the
            // deep scan reset BackStep to the step it was entered from.
            stepFullScan.BackStep = stepResult.Name;
            stepFullScan.NextStep = stepResult.Name;
            stepFullScan.BeforeStepChange += StepFullScan_BeforeStepChange;

            // step last
            ((ucStep)stepFinish).StepTitle = Strings.STEPLOSTFILES_STEP4_TITLEDES;
            ((ucStep)stepFinish).StepBottomText = "";
            ((ucStep)stepFinish).BackStep = stepResult.Name;
            ((ucStep)stepFinish).NextStep =  stepWelcome.Name;
            
            // Restarting from the finish step rebuilds the whole wizard through ReInitApp.
            stepFinish.ReInitApp += ReInitApp;

            // Init also runs from ReInitApp, so the wizard is cleared before the new step set is
            // added.
            Wizard.Clear();

            // All fourteen steps are registered, including those that only some routes reach.
            Wizard.AddStep(stepWelcome);
            Wizard.AddStep(stepRegistration);
            Wizard.AddStep(stepDrives);
            Wizard.AddStep(stepScanVariantsSettings);
            Wizard.AddStep(stepFastScan);
            Wizard.AddStep(stepResult);
            Wizard.AddStep(stepFinish);
            Wizard.AddStep(stepFullScan);
            Wizard.AddStep(stepRawFileType);
            Wizard.AddStep(stepImageBrowse);
            Wizard.AddStep(stepCopySource);
            Wizard.AddStep(stepCopyTarget);
            Wizard.AddStep(stepCopySettings);
            Wizard.AddStep(stepCopyProgress);
        }

        /// <summary>
        /// The chosen action picks the step after registration: the drive list, the file types of
        /// the raw scan (then the drive list), the image file, or the files to copy. Every route
        /// starts with all signatures; the file-type step narrows them.
        /// </summary>
        private void StepWelcome_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            // The array is indexed by SelectedAction minus one, so the action must be 1 to 4. For
            // example, action 3 gives firstSteps[2], the image step.
            string[] firstSteps = { stepDrives.Name, stepRawFileType.Name, stepImageBrowse.Name, stepCopySource.Name };
            stepRegistration.NextStep = firstSteps[stepWelcome.SelectedAction - 1];
            // Only the raw route (action 2) passes through the file-type step, so only then does
            // Back from the drive list return to it.
            stepDrives.BackStep = stepWelcome.SelectedAction == 2 ? stepRawFileType.Name : stepRegistration.Name;
            // This handler runs on Back as well as Next, so signatures are reset to the full set
            // each time the welcome step is left.
            SignaturesHelper.Init();
        }

        private void StepCopySettings_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            // Files and preset are copied only on Next, so the progress step gets the source
            // selection and settings as they stood when this step was left.
            if (next)
            {
                stepCopyProgress.Files = stepCopySource.Files;
                stepCopyProgress.Preset = stepCopySettings.GetPreset();
            }
        }

        private void StepCopyProgress_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            // The copy route changes the finish step's title and its Back target. Only Init
            // restores the lost-files title, when it runs again.
            if (next)
            {
                ((ucStep)stepFinish).StepTitle = Strings.STEPCOPYDAMAGED_STEP5_TITLEDES;
                ((ucStep)stepFinish).BackStep = stepCopyProgress.Name;
            }
        }

        private void StepScanVariantsSettings_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            // Runs in either direction. The fast scan keeps the drive already on stepFastScan; the
            // deep scan takes that same drive, and its Back returns here.
            if (stepScanVariantsSettings.rbFastScan.Checked)
                stepScanVariantsSettings.NextStep = stepFastScan.Name;
            else
            {
                stepFullScan.drive = stepFastScan.drive;
                stepScanVariantsSettings.NextStep = stepFullScan.Name;
                stepFullScan.BackStep = stepScanVariantsSettings.Name;
            }
        }

        private void ReInitApp(object sender, System.EventArgs e)
        {
            // Rebuilds every step and resets recovery state, then asks for a garbage collection
            // once the fields point at the new steps.
            Init();
            
            System.GC.Collect();
          
        }

        private void StepResult_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            // Reads selectedDrive.fileSystem directly. A drive whose file system already holds a
            // fullScan result goes to the finish step; otherwise Next opens the deep scan for this
            // drive, and Back returns to the results.
            if (stepResult.selectedDrive.fileSystem.fullScan != null)
            {
                stepResult.NextStep = ((ucStep)stepFinish).Name;
            }
            else
            {
                stepFullScan.drive = stepResult.selectedDrive;
                stepResult.NextStep = stepFullScan.Name;
                stepFullScan.BackStep = stepResult.Name;
            }
        }

        /// <summary>
        /// Going back is never checked. Without a selected drive the move is cancelled. The image
        /// step (after its own check of the path) gives an ImageDrive of the file instead. A null
        /// or unknown file system, or the raw route, skips the scan-type choice and goes straight
        /// to the deep scan, whose Back then returns to this step.
        /// </summary>
        private void StepDrives_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            // A cancel already set earlier in the same change stops the file-system probe.
            if (next && !cancel)
            {
                // The drive list and the image step share this handler, so the sending step
                // decides where the drive comes from.
                Drive selectedDrive = step == stepImageBrowse ? new ImageDrive(stepImageBrowse.fileName) : stepDrives.SelectedDrive;
                if (selectedDrive != null)
                {
                    // Probes for a file system over the range given by StartingOffset and Size,
                    // both converted to Int64.
                    selectedDrive.fileSystem = FileSystem.GetFileSystem(selectedDrive.GetPath(), Convert.ToInt64(selectedDrive.StartingOffset), Convert.ToInt64(selectedDrive.Size), false);

                    // For example, on the raw route a drive with a recognised file system still
                    // goes to the deep scan.
                    if (selectedDrive.fileSystem == null || selectedDrive.fileSystem is UnknownFS || stepWelcome.SelectedAction == 2)
                    {
                        stepFullScan.drive = selectedDrive;
                        step.NextStep = stepFullScan.Name;
                        stepFullScan.BackStep = step.Name;
                    }
                    else
                    {
                        stepFastScan.drive = selectedDrive;
                        step.NextStep = stepScanVariantsSettings.Name;
                        // The chained assignment gives the scan-type step and the fast scan the
                        // same Back target: the step that chose the drive.
                        stepScanVariantsSettings.BackStep = stepFastScan.BackStep = step.Name;
                    }

                }
                else
                {
                    cancel = true;
                }
            }
        }

        private void StepFastScan_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            // Runs on Back too. The result step then lists the fast-scan drive in Explorer mode.
            stepResult.modelType = LostFileResultModel.ModelType.Explorer;
            stepResult.selectedDrive = stepFastScan.drive;
        }

        private void StepFullScan_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            // After the deep scan, the result step lists the deep-scan drive by file type.
            stepResult.modelType = LostFileResultModel.ModelType.FileTypes;
            stepResult.selectedDrive = stepFullScan.drive;
        }

        /// <summary>
        /// Frees the designer container, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: wizard colours and splash images come from resources. The client area
        /// is 784x562 and the minimum outer size is 800x600.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.SuspendLayout();
            // 
            // Wizard
            // 
            this.Wizard.LeftSplashBottomColorNormal = Color.FromArgb(233, 245, 233);
            this.Wizard.LeftSplashBottomColorSmall = Color.FromArgb(233, 245, 233);
            this.Wizard.LeftSplashImageBgTile = Resources.Tile_PRO;
            this.Wizard.LeftSplashImageBottomSmall = Resources.SmallLeftSplash_PRO;
            this.Wizard.LeftSplashImageCenterNormal = Resources.LeftSplash_PRO;
            this.Wizard.LeftSplashTopColorNormal = Color.FromArgb(233, 245, 233);
            this.Wizard.LeftSplashTopColorSmall = Color.FromArgb(233, 245, 233);
            ((Control)this.Wizard).Size = new Size(784, 562);
            this.Wizard.StepControlsBorderColorDark = SystemColors.ActiveBorder;
            this.Wizard.StepHeadBackgroundImage = Resources.paper_fibers_white;
            this.Wizard.StepHeadColor = Color.White;
            this.Wizard.StepHeaderBorderColor = Color.Orange;
            this.Wizard.StepHeadTextColor = Color.DimGray;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 562);
            this.Icon = Resources.app_PRO;
            this.MinimumSize = new Size(800, 600);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Data Recovery Proffesional";
            this.ResumeLayout(false);
        }
    }
}
