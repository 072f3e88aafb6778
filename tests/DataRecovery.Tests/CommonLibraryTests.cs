/*
 * Checks parts of the common library under xUnit. It covers the day countdown of
 * Limitation.LeftDays, the extension categories of ExtensionsHelper, and translations read from a
 * Languages folder. It checks that settings written to the current user's registry read back, and
 * that the wizard, link and finish-step controls can be created, hosted and painted on their own.
 * Tests that change shared state (Limitation.sd, the interface language, the registry key) restore
 * it in finally blocks, so later tests see the earlier values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AntiRecovery.Components;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;
using CommonLibrary.Components;
using CommonLibrary.Components.Steps;
using CommonLibrary.Helpers;
using CommonLibrary.Translator;
using Microsoft.Win32;
using Xunit;

namespace DataRecovery.Tests
{
    public class CommonLibraryTests
    {
        /// <summary>
        /// Four properties whose DefaultValue attributes give what an empty key reads back;
        /// SettingsSurviveSaveAndLoad writes them under this subkey and deletes the key afterwards.
        /// </summary>
        public class RoundTripSettings : BaseSettings<RoundTripSettings>
        {
            public const string SubKey = "CommonLibraryTests";

            // Under the test runner the entry assembly may be missing, which leaves
            // ProgrammInfo.RegistryKey null and the settings unstored: then use a fixed root.
            public RoundTripSettings() : base(SubKey)
            {
                if (registryKey == null) Init(@"Software\" + Constants.FirmNameShort + @"\Tests", SubKey);
            }

            [DefaultValue("none")]
            public string Text { get; set; }

            [DefaultValue(1)]
            public int Number { get; set; }

            [DefaultValue(false)]
            public bool Flag { get; set; }

            [DefaultValue(0)]
            public long Ticks { get; set; }
        }

        [Fact]
        public void LeftDaysCountsDownAndExpires()
        {
            // Limitation.sd is static and shared with the whole process, so the saved ticks are
            // put back in finally even when an assertion fails.
            long saved = Limitation.sd;
            try
            {
                Limitation.sd = DateTime.Now.AddDays(-10.5).Ticks;
                // The expected values pin the count: 20 days left when the start lies 10.5 days
                // back, and 0 rather than a negative number at 31 days.
                Assert.Equal(20, Limitation.LeftDays);
                Limitation.sd = DateTime.Now.AddDays(-31).Ticks;
                Assert.Equal(0, Limitation.LeftDays);
                // A start date after now (clock turned back) counts as expired.
                Limitation.sd = DateTime.Now.AddDays(2).Ticks;
                Assert.Equal(0, Limitation.LeftDays);
            }
            finally
            {
                Limitation.sd = saved;
            }
        }

        [Fact]
        public void ExtensionsFallIntoCategories()
        {
            Assert.Equal("Images", ".JPG".GetDescription().Category);
            Assert.Equal("Documents", ExtensionsHelper.GetDescription("pdf").Category);
            ExtensionsHelper.FileDescription other = ExtensionsHelper.GetDescription(null);
            Assert.Equal("Other", other.Category);
            // Assert.Same checks the instance, so a null extension and an empty one must share one
            // Other description, which also carries an icon.
            Assert.Same(other, "".GetDescription());
            Assert.NotNull(other.ico);
        }

        // Chooses a language whose file in the Languages folder holds the given lines, runs check,
        // then puts the language and the folder back.
        internal static void WithLanguageFile(string code, string lines, Action check)
        {
            LanguageSettings settings = BaseSettings<LanguageSettings>.GetSettings();
            string savedLanguage = settings.InterfaceLanguage;
            string folder = Path.Combine(Application.StartupPath, "Languages");
            // Only a folder this helper created is removed afterwards, so a Languages folder that
            // already existed stays.
            bool createdFolder = !Directory.Exists(folder);
            string file = Path.Combine(folder, code + ".txt");
            try
            {
                Directory.CreateDirectory(folder);
                File.WriteAllText(file, lines);
                settings.InterfaceLanguage = code;
                check();
            }
            finally
            {
                settings.InterfaceLanguage = savedLanguage;
                File.Delete(file);
                if (createdFolder) Directory.Delete(folder);
            }
        }

        [Fact]
        public void TranslationComesFromLanguagesFolder()
        {
            // Lines take the form KEY=text, and a backslash-n in the file becomes a newline in the
            // translation; a key the file lacks gives back the default text passed in.
            WithLanguageFile("xq", "# test\nTEST_GREETING=Hallo\\nWelt\n", () =>
            {
                Assert.Equal("Hallo\nWelt", Language.Translate("Hello", "TEST_GREETING"));
                Assert.Equal("Missing", Language.Translate("Missing", "TEST_MISSING"));
                Assert.Contains("xq", Language.GetInstance().GetLanguages());
                // Switching back to en must stop the lookup from using the xq file, so the default
                // text returns.
                BaseSettings<LanguageSettings>.GetSettings().InterfaceLanguage = "en";
                Assert.Equal("Hello", Language.Translate("Hello", "TEST_GREETING"));
            });
        }

        [Fact]
        public void SettingsSurviveSaveAndLoad()
        {
            RoundTripSettings first = new RoundTripSettings();
            try
            {
                Assert.NotNull(first.registryKey);
                Assert.Equal("none", first.Text);
                first.Text = "saved text";
                first.Number = 42;
                first.Flag = true;
                first.Ticks = DateTime.Now.Ticks;
                first.Save();

                // A second instance loads from the registry, so equal values show that Save wrote
                // them rather than the first object merely holding them.
                RoundTripSettings second = new RoundTripSettings();
                Assert.Equal("saved text", second.Text);
                Assert.Equal(42, second.Number);
                Assert.True(second.Flag);
                Assert.Equal(first.Ticks, second.Ticks);
            }
            finally
            {
                // The key's full name begins with HKEY_CURRENT_USER and a backslash; cutting that
                // prefix gives the relative path DeleteSubKeyTree needs, and false keeps a missing
                // key from throwing.
                Registry.CurrentUser.DeleteSubKeyTree(first.registryKey.Name.Substring(Registry.CurrentUser.Name.Length + 1), false);
            }
        }

        [Fact]
        public void FinishStepShowsOutsideAWizard()
        {
            using (Panel host = new Panel())
            using (ucFinishStep finish = new ucFinishStep())
            {
                // A plain Panel as parent checks that the finish step can be hosted without a
                // wizard.
                host.Controls.Add(finish);
                Assert.Same(host, finish.Parent);
            }
        }

        [Fact]
        public void WizardJumpsToAStepBeforeAnyIsShown()
        {
            using (ucWizard wizard = new ucWizard())
            {
                // Called while Steps is still unset, SetCurrentStep must not throw; the later
                // call, once the step exists, must make it current.
                wizard.SetCurrentStep("first");
                ucStep first = new ucStep { Name = "first" };
                wizard.Steps = new Dictionary<string, ucStep> { { first.Name, first } };
                wizard.SetCurrentStep(first.Name);
                Assert.Same(first, wizard.GetCurrentStep());
            }
        }

        [Fact]
        public void LinkPanelPaintsItsGradient()
        {
            using (ucLinkPanel panel = new ucLinkPanel { Size = new Size(100, 60), BackColor = Color.White })
            using (Bitmap bitmap = new Bitmap(100, 60))
            {
                panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 60));
                // A pixel near the top that is not the white BackColor shows the gradient was
                // painted over it.
                Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(50, 5).ToArgb());
            }
        }

        [Fact]
        public void CommandLinkKeepsAnImageSetTwice()
        {
            using (ucCommandLink link = new ucCommandLink())
            using (Bitmap image = new Bitmap(16, 16))
            {
                link.ActionImage = image;
                // Setting the same image a second time must leave it usable, still reporting its
                // 16-pixel width.
                link.ActionImage = image;
                Assert.Equal(16, link.ActionImage.Width);
            }
        }
    }
}
