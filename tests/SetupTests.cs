/*
 * Drives the setup window end to end through Program.Main and checks what it leaves behind in
 * files, registry values and the log of launched programs. Each test instance clears the game
 * keys, copies the patch tree from stubs into a fresh temp folder and makes that copy the working
 * folder; install then adds game folders of "old" files and the machine keys that point at them.
 * run starts Main with a UI timer that performs the test's action on the setup window once and
 * closes every other window, recording its text. A copied file holds its own relative name, so
 * assertions tell copied files from untouched ones by content.
 */
namespace TMPLS_Setup.Tests {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Runs the setup as Program starts it, with the registry in a temporary folder, a temporary
    /// patch folder as the working folder and the Explorer stand-in from stubs/ on PATH.
    /// </summary>
    public class SetupTests : IDisposable {
        /// <summary>
        /// Both paths end in a backslash so subkey names such as BaseGame\FileSystem\ can be
        /// appended directly, as install and settings do.
        /// </summary>
        private const String TMP = @"SOFTWARE\Topware\TheMoonProject\";
        private const String LS = @"SOFTWARE\Reality Pump\LostSouls\";
        /// <summary>
        /// Four levels above the test output folder, where the patch tree and the Explorer program
        /// are expected.
        /// </summary>
        private static readonly String stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        /// <summary>
        /// Each game's folder, program name and registry path.
        /// </summary>
        private static readonly String[][] games = { new[] { "TMP", "TheMoonProject", TMP }, new[] { "LS", "LostSouls", LS } };
        /// <summary>
        /// The first two entries are the patch info files; the German test relies on this order
        /// when it skips them with Skip(2).
        /// </summary>
        private static readonly String[] docs = { "Patch22_Info_DE.txt", "Patch22_Info_EN.txt", "OperationX.txt", "DES Open Beta v1 README.txt", "opx_changelog.txt", "changelog1.0.txt", "Strikeforce_scripts.txt", "STRIKE FORCE 3_0   Readme.txt" };

        /// <summary>
        /// Set per test instance, so each test gets its own random folder; nothing creates it until
        /// fill's CreateDirectory runs.
        /// </summary>
        private String dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// The placeholder patch files, named as the code names them.
        /// </summary>
        private String[] patchFiles;

        /// <summary>
        /// Runs once before any instance, so the registry location and PATH are set before the
        /// first registry access or launched program. Putting stubs first on PATH makes its
        /// Explorer program win over any other of that name.
        /// </summary>
        static SetupTests() {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "TMPLSSetup.Tests.registry"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>
        /// Each file of the patch folder holds its own name, so a copy shows where it came from.
        /// </summary>
        public SetupTests() {
            // Removes keys left by a run that ended before Dispose.
            this.clearKeys();
            String patch = Path.Combine(stubs, "patch");
            // Turns each full path into a backslash name relative to the patch folder:
            // stubs/patch/WDFiles/Update22.wd becomes WDFiles\Update22.wd, the +1 skipping the
            // separator after the folder.
            this.patchFiles = Directory.GetFiles(patch, "*", SearchOption.AllDirectories).Select(f => f.Substring(patch.Length + 1).Replace('/', '\\')).ToArray();
            // Null content makes each file hold its own relative name.
            this.fill("patch", null);
            // Must follow fill, because the patch folder does not exist before it.
            Environment.CurrentDirectory = Path.Combine(this.dir, "patch");
            // explorer() reads the calls back from this same file.
            Environment.SetEnvironmentVariable("EXPLORER_LOG", Path.Combine(this.dir, "explorer.log"));
        }

        public void Dispose() {
            // Moves the working folder out of dir before the recursive delete below removes it.
            Environment.CurrentDirectory = Path.GetTempPath();
            this.clearKeys();
            Directory.Delete(this.dir, true);
        }

        private void clearKeys() {
            foreach(RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser }) {
                // With false, a missing subtree is ignored, so this works on a fresh registry too.
                root.DeleteSubKeyTree(@"SOFTWARE\Topware", false);
                root.DeleteSubKeyTree(@"SOFTWARE\Reality Pump", false);
            }
        }

        /// <summary>
        /// Writes every patch file below dir\folder, holding the given content or else its name.
        /// </summary>
        private void fill(String folder, String content) {
            foreach(String file in this.patchFiles) {
                String path = this.path(folder, file);
                // Creates dir itself on the first call as well as any nested folder such as
                // WDFiles.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, content ?? file);
            }
        }

        /// <summary>
        /// Writes the machine keys of a game installed in dir\folder, which already holds an "old"
        /// copy of every patch file.
        /// </summary>
        private void install(String regPath, String folder, String language) {
            // The "old" content lets tests tell files the setup left alone from files it copied,
            // which hold their names.
            this.fill(folder, "old");
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + regPath + @"BaseGame\FileSystem\", "DataPath", Path.Combine(this.dir, folder).Replace('/', '\\'));
            // A null language leaves Language unset, the case in which the setup is expected to
            // show English.
            if(language != null) {
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + regPath, "Language", language);
            }
        }

        private String path(String folder, String file) {
            // Maps the backslash names to '/', which Path.Combine accepts as a separator on
            // Windows and Unix alike.
            return Path.Combine(this.dir, folder, file.Replace('\\', '/'));
        }

        /// <summary>
        /// The content of dir\folder\file, or null when it is absent.
        /// </summary>
        private String read(String folder, String file) {
            String path = this.path(folder, file);
            // Null for a missing file lets absent use Assert.Null and copied fail on it.
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        private void copied(String folder, params String[] files) {
            foreach(String file in files) {
                // A copy from the patch folder holds its own name; "old" or null fails.
                Assert.Equal(file, this.read(folder, file));
            }
        }

        private void absent(String folder, params String[] files) {
            foreach(String file in files) {
                Assert.Null(this.read(folder, file));
            }
        }

        private String[] maps() {
            // Maps are the patch files under the Levels folder.
            return this.patchFiles.Where(f => f.StartsWith(@"Levels\")).ToArray();
        }

        /// <summary>
        /// The Explorer stand-in's calls, waiting a while for the expected number to arrive.
        /// </summary>
        private String[] explorer(int count) {
            String log = Path.Combine(this.dir, "explorer.log");
            // Launched programs run on their own, so this polls up to 50 times at 100 ms, about
            // five seconds, and stops once the log has count lines. With count 0 it returns at
            // once if the log exists, but waits the full five seconds when it never appears.
            for(int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++) {
                Thread.Sleep(100);
            }
            // No log means no program was launched.
            return File.Exists(log) ? File.ReadAllLines(log) : new String[0];
        }

        /// <summary>
        /// The five values that Update writes for the current user.
        /// </summary>
        private static Object[] settings(String regPath) {
            // GetValue returns null for a missing key or value, so an unwritten setting shows as
            // null in the array.
            String key = @"HKEY_CURRENT_USER\" + regPath + @"BaseGame\";
            return new[] {
                Registry.GetValue(key + @"Graphics\Direct3D\", "UseTrueColorTextures", null),
                Registry.GetValue(key + @"Interface\", "UseFontsCache", null),
                Registry.GetValue(key + @"Intro\", "ShowOnStart", null),
                Registry.GetValue(key + @"Network\Enumeration\", "Modem", null),
                Registry.GetValue(key + @"Network\Enumeration\", "IPX", null)
            };
        }

        /// <summary>
        /// Clicks a control as the mouse does: a check or radio box changes, then Click is raised.
        /// </summary>
        private static void click(TMPLSSetup setup, String name) {
            // OnClick is protected, so it is reached by reflection; invoking the base method still
            // dispatches to the control's own override. Find searches nested controls such as
            // those inside group boxes, and [0] throws when the name is not found.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(setup.Controls.Find(name, true)[0], new Object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs Program.Main; once the setup window is open, act runs on it and the window is
        /// closed. Every other window (a message box or dialog) is closed as soon as it opens.
        /// Returns those windows' messages or titles.
        /// </summary>
        private static List<String> run(Action<TMPLSSetup> act) {
            // Shared by the tick handler and the caller; both run on the UI thread.
            List<String> others = new List<String>();
            Exception failure = null;
            bool acted = false;
            // A Forms timer ticks through the UI message loop, including the modal loop of a
            // message box, so it can close a box that the constructor shows before Application.Run
            // starts.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate {
                // A snapshot, because Close changes OpenForms during the loop.
                foreach(Form form in Application.OpenForms.Cast<Form>().ToArray()) {
                    TMPLSSetup setup = form as TMPLSSetup;
                    if(setup == null) {
                        // Message box forms that keep their text in a private msgbox_text field
                        // report that text; other forms report their title.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        others.Add(text != null ? (String)text.GetValue(form) : form.Text);
                        form.Close();
                    } else if(!acted) {
                        // Set before queueing, so later ticks, which run while act's own dialogs
                        // are open, do not queue it again.
                        acted = true;
                        // Queued rather than run inside the tick, so dialogs that act opens still
                        // get closed by later ticks.
                        setup.BeginInvoke((MethodInvoker)delegate {
                            try {
                                act(setup);
                            } catch(Exception e) {
                                // Kept instead of thrown, so the window still closes and Main
                                // returns.
                                failure = e;
                            }
                            setup.Close();
                        });
                    }
                }
            };
            timer.Start();
            try {
                // Blocks until the window closes, or returns at once when the constructor disposed
                // the form.
                Program.Main();
            } finally {
                // Stops the timer before the next test starts its own.
                timer.Dispose();
            }
            if(failure != null) {
                // An assertion failing inside act fails the test here, with the original as the
                // inner exception.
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
            // No message box or dialog opened.
            Assert.Empty(shown);
            Assert.True(visible);
            // Only top-level controls, in their Controls order; the check and radio boxes sit
            // inside these groups.
            Assert.Equal(new[] { "gPatchAndOPX", "gMoos", "gMaps", "gLanguage", "btUpdate" }, names);
        }

        [Fact]
        public void ShowsTheErrorAndEndsWhenNoGameIsInstalled() {
            // A game key without DataPath is no installed game.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + LS, "Language", "GERMAN");
            bool opened = false;
            List<String> shown = run(setup => opened = true);
            // act never ran, because Main had no window to run.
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

        [Fact]
        public void UpdatesBothGamesWithTheStartingChoices() {
            this.install(TMP, "TMP", null);
            this.install(LS, "LS", null);
            bool closed = false;
            Assert.Empty(run(setup => {
                click(setup, "btUpdate");
                closed = setup.IsDisposed;
            }));
            Assert.True(closed);
            foreach(String[] game in games) {
                // The program file is replaced from Fixed, so TheMoonProject.exe holds
                // Fixed\TheMoonProjectOPX.exe.
                Assert.Equal(@"Fixed\" + game[1] + "OPX.exe", this.read(game[0], game[1] + ".exe"));
                // Levels.wd comes from the game's x variant, e.g. WDFiles\LevelsTMPx.wd for TMP.
                Assert.Equal(@"WDFiles\Levels" + game[0] + "x.wd", this.read(game[0], @"WDFiles\Levels.wd"));
                this.copied(game[0], this.maps().Concat(new[] { "Autoexec.con", @"WDFiles\Update22.wd", @"WDFiles\Language22" + game[0] + "en.wd", @"WDFiles\OperationX.wd", @"WDFiles\Opx_open_beta.wd" }).ToArray());
                this.absent(game[0], docs.Concat(new[] { @"WDFiles\Update001.wd", "TheMoonProjectOPX.exe", "LostSoulsOPX.exe", @"WDFiles\Language22" + game[0] + "ger.wd" }).ToArray());
                Assert.Equal("2.2", Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + game[2], "Version", null));
                Assert.Equal("\"EarthNet\"\"netserver.earth2150.com\"", Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + game[2] + @"BaseGame\Network\EarthNet\", "AddressIP", null));
                // In settings order: UseTrueColorTextures is 1, the other four are 0.
                Assert.Equal(new Object[] { 1, 0, 0, 0, 0 }, settings(game[2]));
            }
            // One launch per game program.
            String[] shownInExplorer = this.explorer(2);
            Assert.Equal(2, shownInExplorer.Length);
            Assert.Single(shownInExplorer, l => l.EndsWith("TheMoonProject.exe"));
            Assert.Single(shownInExplorer, l => l.EndsWith("LostSouls.exe"));
        }

        [Fact]
        public void UpdatesBothGamesWithTheOppositeChoicesInGerman() {
            this.install(TMP, "TMP", "GERMAN");
            this.install(LS, "LS", null);
            Assert.Empty(run(setup => {
                // Each click flips one of the starting choices.
                foreach(String name in new[] { "cbUseModdedPrograms", "cbNoOPX", "cbDeleteDocs", "cbSetFramerate", "cbNoMaps", "cbDeleteSkirmishMaps" }) {
                    click(setup, name);
                }
                click(setup, "btUpdate");
            }));
            foreach(String[] game in games) {
                // Without the modded programs the program file comes from the patch's own copy of
                // that name.
                Assert.Equal(game[1] + ".exe", this.read(game[0], game[1] + ".exe"));
                Assert.Equal(@"WDFiles\Levels" + game[0] + ".wd", this.read(game[0], @"WDFiles\Levels.wd"));
                this.copied(game[0], @"WDFiles\Language22" + game[0] + "ger.wd", @"WDFiles\Update001.wd", "Patch22_Info_DE.txt");
                this.absent(game[0], docs.Skip(2).Concat(new[] { "Autoexec.con", @"WDFiles\Language22" + game[0] + "en.wd", @"WDFiles\OperationX.wd", @"WDFiles\Opx_open_beta.wd" }).ToArray());
                // The maps were not copied and still hold "old".
                Assert.All(this.maps(), map => Assert.Equal("old", this.read(game[0], map)));
                // Every setting is the opposite of the starting choices.
                Assert.Equal(new Object[] { 0, 1, 1, 1, 1 }, settings(game[2]));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void InstallsMoosInTheChosenFolder(bool deleteDocs) {
            // POLISH is expected to reach moos.ini as polish.ini.
            this.install(TMP, "TMP", "POLISH");
            List<String> shown = run(setup => {
                click(setup, "cbInstallMoos");
                // The folder dialog was closed; the folder chosen in it goes where the click puts it.
                typeof(TMPLSSetup).GetField("moosDir", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(setup, Path.Combine(this.dir, "moos"));
                if(!deleteDocs) {
                    click(setup, "cbDeleteDocs");
                }
                click(setup, "btUpdate");
            });
            // The one window is the folder dialog, closed by the timer as soon as it opened.
            Assert.Single(shown);
            // readme.txt is left out here, since whether it stays depends on deleteDocs.
            this.copied("moos", this.patchFiles.Where(f => f.StartsWith(@"Moos 2.1\") && !f.EndsWith("readme.txt")).ToArray());
            Assert.Equal("languagefile=polish.ini\n", this.read("moos", @"Moos 2.1\moos.ini"));
            Assert.Equal(deleteDocs ? null : @"Moos 2.1\readme.txt", this.read("moos", @"Moos 2.1\readme.txt"));
            // Waits for two launches, one of them the Moos program.
            Assert.Single(this.explorer(2), l => l.EndsWith("moos2.1.exe"));
        }

        [Fact]
        public void AClickOnAFlagSetsThatLanguage() {
            this.install(TMP, "TMP", null);
            String[] texts = null;
            List<String> shown = run(setup => {
                click(setup, "rbHungarian");
                click(setup, "cbInstallMoos");
                FolderBrowserDialog dialog = (FolderBrowserDialog)typeof(TMPLSSetup).GetField("BrowserDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(setup);
                // The dialog's Description is read after the Moos click, once that text has been
                // set in Hungarian.
                texts = new[] { setup.Controls["btUpdate"].Text, setup.Controls["gMaps"].Text, dialog.Description };
            });
            // The one window is the folder dialog.
            Assert.Single(shown);
            Assert.Equal(new[] { "Telepítés", "Pályák", "Hova szeretnéd telepíteni Moos 2.1?" }, texts);
        }

        [Fact]
        public void AMissingPatchFileStopsTheUpdate() {
            this.install(TMP, "TMP", null);
            this.install(LS, "LS", null);
            // Removed from the patch folder only; both game folders still hold their "old" copy.
            File.Delete(Path.Combine(this.dir, "patch", "WDFiles", "Update22.wd"));
            bool closed = false;
            List<String> shown = run(setup => {
                click(setup, "btUpdate");
                closed = setup.IsDisposed;
            });
            Assert.True(closed);
            Assert.Contains("Update22.wd", Assert.Single(shown));
            // TMP's Autoexec.con holds its patch name, so files before the missing one were
            // already copied for TMP.
            Assert.Equal("Autoexec.con", this.read("TMP", "Autoexec.con"));
            // The program file was not yet replaced, LS is untouched, and no version was written.
            Assert.Equal("old", this.read("TMP", "TheMoonProject.exe"));
            Assert.Equal("old", this.read("LS", "Autoexec.con"));
            Assert.Null(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + TMP, "Version", null));
            // With no log, this waits the full five seconds and returns no calls.
            Assert.Empty(this.explorer(0));
        }
    }
}
