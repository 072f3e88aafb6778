/*
 * Checks the licence gate under a placeholder public key that can verify nothing. Keys typed in or
 * stored in settings stay refused. Online activation that gets an empty answer shows the wrong-key
 * message. An expired trial keeps the registration wizard step from moving on. The online test
 * runs a one-shot HTTP server on a loopback port and routes WebRequest through it as a proxy. The
 * dialog tests drive modal windows with WinForms timers that tick inside the dialogs' message
 * loops. Each test saves the static state it changes and puts it back in a finally block.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommonLibrary;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;
using CommonLibrary.Components;
using CommonLibrary.Components.Steps;
using CommonLibrary.Forms;
using DataRecovery.Steps;
using Xunit;

namespace DataRecovery.Tests
{
    /// <summary>
    /// DisableParallelization keeps this collection from running beside any other collection, since
    /// these tests change process-wide statics.
    /// </summary>
    [CollectionDefinition("LicenceTests", DisableParallelization = true)]
    public class LicenceTestsCollection { }

    // Not run beside other tests: the online test stands in for the missing entry assembly.
    [Collection("LicenceTests")]
    public class LicenceTests
    {
        // The same placeholder MainForm passes: it must stay unusable as a key.
        private const string PlaceholderKey = "<RSAKeyValue><Modulus>PUBLIC_KEY_MODULUS_PLACEHOLDER</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Looks the private field up on the runtime type; a wrong name makes GetField return null
        /// and the call throw rather than yield a default.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void PlaceholderKeyRefusesTypedAndStoredKeys()
        {
            // Shaped as base64 text and a base64 block of 128 bytes joined by a dot; the
            // placeholder key must refuse it.
            string forged = Convert.ToBase64String(Encoding.UTF8.GetBytes("Tester|1|0")) + "." + Convert.ToBase64String(new byte[128]);
            LicenseSettings settings = BaseSettings<LicenseSettings>.GetSettings();
            string saved = settings.Key;
            try
            {
                // Constructing RSA sets the static state behind isRegistered, Check and UserName,
                // so every test builds it again before relying on it.
                new RSA(PlaceholderKey);
                Assert.False(RSA.isRegistered);
                Assert.False(RSA.Check(forged));

                // A key put into the settings by hand registers nothing either.
                settings.Key = forged;
                // Persisted before the argument-free Check, so the refusal covers a key that has
                // gone through Save.
                settings.Save();
                Assert.False(RSA.Check());
                Assert.Equal("Unregistered", RSA.UserName);
            }
            finally
            {
                // Runs even after a failed assertion, so the stored key is left as it was before
                // the test.
                settings.Key = saved;
                settings.Save();
            }
        }

        [Fact]
        public void OnlineActivationIsRefusedByTheSite()
        {
            new RSA(PlaceholderKey);
            // Port 0 lets the system choose a free port, which LocalEndpoint gives back for the
            // proxy setting.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string requestLine = null;
            // Serves one connection: keeps the request line, skips the headers, then answers.
            Thread server = new Thread(() =>
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                        requestLine = reader.ReadLine();
                        // Reads until the empty line that ends the headers, or null at end of
                        // stream, so the answer is sent only after the whole request header.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        // The site answers with no key.
                        byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                catch (SocketException)
                {
                }
            });
            // Background, so a server still waiting for a connection does not keep the process
            // alive.
            server.IsBackground = true;
            server.Start();

            // Under the test runner there is no entry assembly, so no product name for the request:
            // the test assembly (same product attributes as the program) stands in for it.
            FieldInfo info = typeof(ProgrammInfo).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            object oldInfo = info.GetValue(null);
            // Swapped only when no product name is available; the private static is written
            // directly and the old value goes back in finally.
            if (ProgrammInfo.Instance.Product == null)
                info.SetValue(null, new ProgrammInfo(typeof(LicenceTests).Assembly));
            IWebProxy oldProxy = WebRequest.DefaultWebProxy;
            // With the listener as proxy, the form's HTTP request reaches it whatever host it
            // names, and a proxied request line carries the full URL that the asserts inspect.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            string shown = null;
            try
            {
                using (OnlineRegistrationForm form = new OnlineRegistrationForm())
                {
                    Button enter = Field<Button>(form, "btnEnterKey");
                    Field<TextBox>(form, "tbEmail").Text = "user@mail.example";
                    Field<TextBox>(form, "tbCode").Text = "ABCD123";
                    // Seven characters leave the button disabled; eight enable it.
                    Assert.False(enter.Enabled);
                    Field<TextBox>(form, "tbCode").Text = "ABCD1234";
                    Assert.True(enter.Enabled);

                    // The message box runs its own loop: the timer reads its text and closes it.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    timer.Interval = 200;
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms)
                        {
                            if (open == form) continue;
                            // Keeps the first string field of that form that holds a non-null
                            // value; the null check stops later fields from overwriting it.
                            foreach (FieldInfo f in open.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                                if (f.FieldType == typeof(string) && shown == null)
                                    shown = f.GetValue(open) as string;
                            timer.Stop();
                            open.Close();
                            // The break is needed because Close changes Application.OpenForms
                            // during the enumeration.
                            break;
                        }
                    };
                    timer.Start();
                    // Invoked directly on this thread; the timer started above is what closes any
                    // dialog the handler shows while it runs.
                    typeof(OnlineRegistrationForm).GetMethod("btnEnterKey_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { enter, EventArgs.Empty });
                    timer.Dispose();
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = oldProxy;
                info.SetValue(null, oldInfo);
                listener.Stop();
            }

            Assert.NotNull(requestLine);
            Assert.Contains("ABCD1234", requestLine);
            // The query is URL-encoded, so the @ of the email arrives as %40.
            Assert.Contains("/activation?email=user%40mail.example&code=ABCD1234&product=datarecovery", requestLine);
            Assert.Equal(CommonLibrary.Strings.ONREGFORM_WRONG, shown);
            // An answer without a key must leave the product unregistered.
            Assert.False(RSA.isRegistered);
        }

        [Fact]
        public void ExpiredTrialRefusesNextOnRegistrationStep()
        {
            new RSA(PlaceholderKey);
            // The trial start is static, so it is saved here and put back in finally.
            long saved = Limitation.sd;
            Form opened = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            // Closes the activation dialog that Next opens and keeps a reference, so the assert
            // can tell it appeared.
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open is OnlineRegistrationForm) { opened = open; open.Close(); break; }
            };
            try
            {
                using (Form host = new Form())
                {
                    ucWizard wizard = new ucWizard();
                    host.Controls.Add(wizard);
                    StepRegistration registration = new StepRegistration();
                    registration.Name = "registration";
                    // Names the step to go to; it matches drives.Name.
                    registration.NextStep = "drives";
                    ucStep drives = new ucStep();
                    drives.Name = "drives";
                    wizard.AddStep(registration);
                    wizard.AddStep(drives);

                    // Day 31: Next stays on the step and opens the activation dialog instead.
                    Limitation.sd = DateTime.Now.AddDays(-31).Ticks;
                    timer.Start();
                    wizard.Next();
                    // Stopped so the second Next, which should open no dialog, runs without the
                    // closer.
                    timer.Stop();
                    Assert.Same(registration, wizard.GetCurrentStep());
                    Assert.NotNull(opened);

                    // Within the trial Next moves on.
                    Limitation.sd = DateTime.Now.AddDays(-29).Ticks;
                    wizard.Next();
                    Assert.Same(drives, wizard.GetCurrentStep());
                }
            }
            finally
            {
                timer.Dispose();
                Limitation.sd = saved;
            }
        }
    }
}
