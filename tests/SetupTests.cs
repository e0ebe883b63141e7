namespace TMPLS_Setup.Tests {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    public class SetupTests : IDisposable {
        private const String TMP = @"SOFTWARE\Topware\TheMoonProject\";
        private const String LS = @"SOFTWARE\Reality Pump\LostSouls\";

        private String dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        static SetupTests() {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        }

        public SetupTests() {
            this.clearKeys();
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose() {
            this.clearKeys();
            Directory.Delete(this.dir, true);
        }

        private void clearKeys() {
            foreach(RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser }) {
                root.DeleteSubKeyTree(@"SOFTWARE\Topware", false);
                root.DeleteSubKeyTree(@"SOFTWARE\Reality Pump", false);
            }
        }

        /// <summary>
        /// Writes the machine keys of an installed game whose data folder is dir\name.
        /// </summary>
        private String install(String regPath, String name, String language) {
            String data = Path.Combine(this.dir, name);
            Directory.CreateDirectory(data);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + regPath + @"BaseGame\FileSystem\", "DataPath", data.Replace('/', '\\'));
            if(language != null) {
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + regPath, "Language", language);
            }
            return data;
        }

        /// <summary>
        /// Runs Program.Main; once the setup window is open, act runs on it and the window is
        /// closed. Every other window (a message box or dialog) is closed as soon as it opens.
        /// Returns those windows' messages or titles.
        /// </summary>
        private static List<String> run(Action<TMPLSSetup> act) {
            List<String> others = new List<String>();
            Exception failure = null;
            bool acted = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate {
                foreach(Form form in Application.OpenForms.Cast<Form>().ToArray()) {
                    TMPLSSetup setup = form as TMPLSSetup;
                    if(setup == null) {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        others.Add(text != null ? (String)text.GetValue(form) : form.Text);
                        form.Close();
                    } else if(!acted) {
                        acted = true;
                        try {
                            act(setup);
                        } catch(Exception e) {
                            failure = e;
                        }
                        setup.Close();
                    }
                }
            };
            timer.Start();
            try {
                Program.Main();
            } finally {
                timer.Dispose();
            }
            if(failure != null) {
                throw new Exception("act failed", failure);
            }
            return others;
        }

        [Fact]
        public void OpensWithItsControlsWhenAGameIsInstalled() {
            this.install(TMP, "TMP", null);
            List<String> names = null;
            bool visible = false;
            List<String> shown = run(setup => {
                visible = setup.Visible;
                names = setup.Controls.Cast<Control>().Select(c => c.Name).ToList();
            });
            Assert.Empty(shown);
            Assert.True(visible);
            Assert.Equal(new[] { "gPatchAndOPX", "gMoos", "gMaps", "gLanguage", "btUpdate" }, names);
        }

        [Fact]
        public void ShowsTheErrorAndEndsWhenNoGameIsInstalled() {
            bool opened = false;
            List<String> shown = run(setup => opened = true);
            Assert.False(opened);
            Assert.Equal(new[] { "Can't find The Moon Project or Lost Souls on this Machine." }, shown);
        }

        [Theory]
        [InlineData("RUSSIAN", "Установка TMP/LS", "Обновить", "Патч 2.2/OperationX 1.0 Open Beta V1")]
        [InlineData(null, "TMP/LS Setup", "Update", "Patch 2.2/OperationX 1.0 Open Beta V1")]
        public void OpensInTheGamesLanguage(String language, String title, String update, String patch) {
            this.install(TMP, "TMP", language);
            String[] texts = null;
            run(setup => texts = new[] { setup.Text, setup.Controls["btUpdate"].Text, setup.Controls["gPatchAndOPX"].Text });
            Assert.Equal(new[] { title, update, patch }, texts);
        }
    }
}
