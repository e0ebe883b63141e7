/*
 * Patches up to two locally installed games in place, and can also install a companion program
 * into a folder the user picks. The constructor builds a Game for each registry key it finds under
 * HKLM. Each Game reads its install folder from that key and turns relative paths into paths under
 * that folder. On load, the first game's registry language selects a radio button, and
 * changeLanguage fills every caption and the folder prompt. On btUpdate, the checkbox states
 * decide, per game, which files are copied, which are deleted and which registry values are
 * written; Explorer then opens on the results and the form closes.
 */
namespace TMPLS_Setup {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// The single form that holds all state. The games list is filled once in the constructor, then
    /// read by TMPLSSetup_Load and btUpdate_Click in the same order.
    /// </summary>
    public class TMPLSSetup : Form {
        /// <summary>
        /// One Game per installation found, in the order they were added. That order decides which
        /// game sets the language on load and which game is patched first.
        /// </summary>
        private List<Game> games = new List<Game>();
        private IContainer components;
        private GroupBox gLanguage;
        private RadioButton rbEnglish;
        private ImageList IconsLanguage;
        private RadioButton rbRussian;
        private RadioButton rbHungarian;
        private RadioButton rbGerman;
        private GroupBox gMoos;
        private LinkLabel uMoos;
        private CheckBox cbInstallMoos;
        private PictureBox pMoos;
        private Label lMoos;
        private FolderBrowserDialog BrowserDialog;
        private GroupBox gMaps;
        private LinkLabel uMaps;
        private CheckBox cbNoMaps;
        private PictureBox pMaps;
        private Label lMaps;
        private CheckBox cbDeleteSkirmishMaps;
        private Button btUpdate;
        /// <summary>
        /// Starts as the Program Files folder. cbInstallMoos_Click replaces it with the folder
        /// picked in the dialog, and btUpdate_Click copies the companion files into a fixed
        /// subfolder beneath it.
        /// </summary>
        private String moosDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        private RadioButton rbPolish;
        private GroupBox gPatchAndOPX;
        private CheckBox cbDeleteDocs;
        private CheckBox cbSetFramerate;
        private CheckBox cbUseModdedPrograms;
        private LinkLabel uOPX;
        private CheckBox cbNoOPX;
        private PictureBox pOPX;
        private Label lPatchAndOPX;
        private ContextMenuStrip cGame;
        private ToolStripMenuItem oTMP;
        private ToolStripMenuItem oLS;
        private ToolStripMenuItem oTMPLS;
        /// <summary>
        /// Folder-prompt template for the current language. The &lt;%0&gt; token is replaced with
        /// the program name when the dialog opens. The initial value matches the English branch of
        /// changeLanguage.
        /// </summary>
        private String description = "Where do you want to install <%0>?";

        public TMPLSSetup() {
            this.InitializeComponent();

            // Game's constructor throws when its registry key or install path cannot be read. Each
            // failure is caught on its own, so a missing game is simply left out and the other can
            // still be added.
            try {
                this.games.Add(new Game("The Moon Project", @"SOFTWARE\Topware\TheMoonProject\"));
            } catch(Exception) { }

            try {
                this.games.Add(new Game("Lost Souls", @"SOFTWARE\Reality Pump\LostSouls\"));
            } catch(Exception) { }

            // Neither game was found, so there is nothing to patch; the user is told before Close
            // is called.
            if(this.games.Count == 0) {
                MessageBox.Show("Can't find The Moon Project or Lost Souls on this Machine.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Each of these three link handlers passes a fixed web address to Process.Start, which
        /// opens it with the shell's default handler for that scheme.
        /// </summary>
        private void uOPX_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Process.Start("http://www.opx-mod.example/");
        }

        private void uMoos_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Process.Start("http://www.mod-portal.example/?moos");
        }

        private void uMaps_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Process.Start("http://www.mod-portal.example/?mods");
        }

        /// <summary>
        /// Shared Click handler of all five language radio buttons; TMPLSSetup_Load also calls it
        /// directly. It compares sender with each button and rewrites the window title, every
        /// group, label, checkbox and button caption, and the prompt template. A sender that
        /// matches none leaves all texts unchanged. Only captions change here; btUpdate_Click reads
        /// the buttons' Checked state itself to choose files.
        /// </summary>
        private void changeLanguage(object sender, EventArgs e) {
            if(sender == this.rbEnglish) {
                this.Text = "TMP/LS Setup";

                this.gPatchAndOPX.Text = "Patch 2.2/OperationX 1.0 Open Beta V1";
                this.lPatchAndOPX.Text = "This will install the Patch 2.2 and OperationX 1.0 Open Beta V1.\r\nWithout this updates you cannot play online games.";
                this.cbUseModdedPrograms.Text = "Use modified Programs which doesn't need\r\nUpdate001.wd and save profiles in PlayersOPX";
                this.cbNoOPX.Text = "Install Patch 2.2 without OPX";
                this.cbSetFramerate.Text = "Set framerate to 30fps";
                this.cbDeleteDocs.Text = "I don't need the documentations";
                this.gMoos.Text = "Moos 2.1";
                this.lMoos.Text = "Moos 2.1 makes it possible to connect to the MoonNet without starting the game.\r\nAvailable in English, German, Hungarian, Polish and Russin Language.";
                this.cbInstallMoos.Text = "Install Moos 2.1";
                this.gMaps.Text = "Maps";
                this.lMaps.Text = "This are the default maps used for online gaming.\r\nWhen you don't install them you have to download them in the game which will take much longer.";
                this.cbNoMaps.Text = "I don't need those maps";
                this.cbDeleteSkirmishMaps.Text = "Delete maps like Grimaldi, Agean Sea etc.";
                this.btUpdate.Text = "Update";

                // The template keeps the <%0> token in every language so cbInstallMoos_Click can
                // insert the program name with one Replace.
                this.description = "Where do you want to install <%0>?";
            } else if(sender == this.rbGerman) {
                this.Text = "TMP/LS Setup";

                this.gPatchAndOPX.Text = "Patch 2.2/OperationX 1.0 Open Beta V1";
                this.lPatchAndOPX.Text = "Dies wird den Patch 2.2 und OperationX 1.0 Open Beta V1 installieren.\r\nOhne diese Updates kannst du nicht online mit anderen spielen.";
                this.cbUseModdedPrograms.Text = "Modifizierte Programmdateien nutzen, die ohne Update001.wd\r\nlaufen und das PlayersOPX Verzeichnis benutzen";
                this.cbNoOPX.Text = "Patch 2.2 ohne OPX installieren";
                this.cbSetFramerate.Text = "Framerate auf 30fps setzen";
                this.cbDeleteDocs.Text = "Ich brauche die Dokumentationen nicht";
                this.gMoos.Text = "Moos 2.1";
                this.lMoos.Text = "Moos 2.1 macht es möglich, ohne das Spiel in den MoonNet Channel zu kommen.\r\nVerfügbar in englisch, deutsch, ungarisch, polnisch und russisch.";
                this.cbInstallMoos.Text = "Moos 2.1 installieren";
                this.gMaps.Text = "Karten („Maps“)";
                this.lMaps.Text = "Das hier sind Standard Maps, die man für das online spielen benötigt.\r\nWenn du diese Karten nicht installierst, musst du sie im Spiel runterladen, was relativ lange dauert.";
                this.cbNoMaps.Text = "Ich brauche trotzdem keine Maps";
                this.cbDeleteSkirmishMaps.Text = "Maps wie z.B. Grimaldi, Agean Sea etc. löschen";
                this.btUpdate.Text = "Update";

                this.description = "Wo willst du <%0> installieren?";
            } else if(sender == this.rbHungarian) {
                this.Text = "TMP/LS Setup";

                this.gPatchAndOPX.Text = "Patch 2.2/OperationX 1.0 Open Beta V1";
                this.lPatchAndOPX.Text = "Fel kell telepítened a 2.2-es Patchet és az OperationX 1.0 Open Beta V1.\r\nA kiegészítõ nélkül nem tudsz velünk játszani.";
                this.cbUseModdedPrograms.Text = "Használd a módosított programokat, amely nem az\r\nupdate0001.wd és mentsd a profilt a playersopx-be";
                this.cbNoOPX.Text = "Patch 2.2 telepítése OPX nélkül";
                this.cbSetFramerate.Text = "Állítsad a képkockánkénti frissítést 30 FPS-re";
                this.cbDeleteDocs.Text = "Nincs szükségem a dokumentációkra";
                this.gMoos.Text = "Moos 2.1";
                this.lMoos.Text = "Moos 2.1 el képes vagy csatlakzoni a MoonNethez a játék indítása nélkül.\r\nRendelkezésre álló nyelvek Német, Magyar, Lengyel és Orosz nyelven.";
                this.cbInstallMoos.Text = "Moos 2.1 telepítése";
                this.gMaps.Text = "Pályák";
                this.lMaps.Text = "Ezek a pályákat gyakran használjuk az interneten.\r\nHogyha nem telepíted fel õket, akkor a játékban kell majd letöltened ami sokkal több idõbe fog kerülni.";
                this.cbNoMaps.Text = "Nem kellenek ezek a pályák";
                this.cbDeleteSkirmishMaps.Text = "Törölje ki az alap pályákat mint pl.: Grimaldi, Agean Sea stb.";
                this.btUpdate.Text = "Telepítés";

                this.description = "Hova szeretnéd telepíteni <%0>?";
            } else if(sender == this.rbPolish) {
                this.Text = "TMP/LS Setup";

                this.gPatchAndOPX.Text = "Patch 2.2/OperationX 1.0 Open Beta V1";
                this.lPatchAndOPX.Text = "Ta aplikacja zainstaluje Patch 2.2 i Operation X na Twoim komputerze. Potrzebujesz ich do grania online.";
                this.cbUseModdedPrograms.Text = "Uzyj nowego execa, dzieki ktoremu mozesz\r\nuzywac zapisanych juz jednostek i profilow";
                this.cbNoOPX.Text = "Zainstaluj Patch 2.2 bez Operation X";
                this.cbSetFramerate.Text = "Ustaw ilosc klatek na sekunde na 30fps (gra bedzie dzialala plynniej)";
                this.cbDeleteDocs.Text = "Nie potrzebuje dokumentacji";
                this.gMoos.Text = "Moos 2.1";
                this.lMoos.Text = "Umozliwia polaczenie z MoonNetem bez koniecznosci uruchamiania gry.\r\nDostepne jezyki: Polski, Anglielski, Niemiecki, Wegierski.";
                this.cbInstallMoos.Text = "Zainstaluj Moos 2.1";
                this.gMaps.Text = "Mapy";
                this.lMaps.Text = "To sa podstawowe mapy, na ktorych gramy na MoonNecie. Jeœli ich nie zainstalujesz, to bêdziesz je pobieral automatycznie przed gra, ale zajmie to wiecej czasu.";
                this.cbNoMaps.Text = "Nie potrzebuje tych map";
                this.cbDeleteSkirmishMaps.Text = "Usun mapy z potyczki (nie sa potrzebne do grania na MN)";
                this.btUpdate.Text = "Update";
                
                this.description = "Gdzie chcesz zainstalowac aktualizacje <%0>?";
            } else if(sender == this.rbRussian) {
                // This branch also translates the window title; the other four set the same title
                // text.
                this.Text = "Установка TMP/LS";

                this.gPatchAndOPX.Text = "Патч 2.2/OperationX 1.0 Open Beta V1";
                this.lPatchAndOPX.Text = "Сейчас будут установлены патч 2.2 и OperationX 1.0 Open Beta V1.\r\nБез этих обновлений Вы не сможете играть онлайн.";
                this.cbUseModdedPrograms.Text = "Использовать особые программы, которым не нужен файл\r\nUpdate001.wd и сохранить профили в PlayersOPX";
                this.cbNoOPX.Text = "Установить патч 2.2 без OPX";
                this.cbSetFramerate.Text = "Установить частоту кадров 30fps";
                this.cbDeleteDocs.Text = "Мне не нужна документация";
                this.gMoos.Text = "Moos 2.1";
                this.lMoos.Text = "С помощью Moos 2.1 можно присоединяться к серверу MoonNet без запуска игры.\r\nПрограмма доступна в английском, немецком, венгерском, польском и русском языках.";
                this.cbInstallMoos.Text = "Установить Moos 2.1";
                this.gMaps.Text = "Карты";
                this.lMaps.Text = "Карты по умолчанию для игры онлайн.\r\nЕсли Вы не устанавливаете их, то они будут загружаться сами в игре, что занимает значительно больше времени.";
                this.cbNoMaps.Text = "Мне не нужны эти карты";
                this.cbDeleteSkirmishMaps.Text = "Удалить старые карты типа Grimaldi, Agean Sea и т.д.";
                this.btUpdate.Text = "Обновить";

                this.description = "Куда распаковать <%0>?";
            }
        }

        private void TMPLSSetup_Load(object sender, EventArgs e) {
            // With an empty games list the loop body never runs, so the English button and English
            // captions set up by InitializeComponent stay in place.
            foreach(Game game in this.games) {
                object language;
                // Only the first game in the list decides the language, because both the match and
                // the fallback return on the first pass. The Moon Project is added first, so its
                // value wins when both games are installed. A missing or unlisted value selects
                // English. Setting Checked raises no Click, so the texts are applied here.
                if((language = game.getHKLM("", "Language")) != null) {
                    // Matching is exact and case-sensitive, so any other spelling falls through to
                    // the English lines below the switch.
                    switch((String)language) {
                        case "GERMAN":
                            this.rbGerman.Checked = true;
                            this.changeLanguage(this.rbGerman, e);
                            return;
                        case "HUNGARIAN":
                            this.rbHungarian.Checked = true;
                            this.changeLanguage(this.rbHungarian, e);
                            return;
                        case "POLISH":
                            this.rbPolish.Checked = true;
                            this.changeLanguage(this.rbPolish, e);
                            return;
                        case "RUSSIAN":
                            this.rbRussian.Checked = true;
                            this.changeLanguage(this.rbRussian, e);
                            return;
                    }
                }
                this.rbEnglish.Checked = true;
                this.changeLanguage(this.rbEnglish, e);
                return;
            }
        }

        /// <summary>
        /// Applies the checkbox choices to each found game in list order, then installs the
        /// companion program once, then opens Explorer windows. Everything sits in one try, so the
        /// first copy, delete or registry write that throws stops all later steps, including later
        /// games, and only its message is shown. The form closes in both cases, so a partly applied
        /// update stays as it is.
        /// </summary>
        private void btUpdate_Click(object sender, EventArgs e) {
            try {
                foreach(Game game in this.games) {
                    // Update Frameratecap file
                    if(this.cbSetFramerate.Checked) {
                        // The one-argument copyFile uses the same relative path as source and
                        // target, so the file goes from the setup folder to the same name in the
                        // game folder.
                        game.copyFile("Autoexec.con");
                    } else {
                        // File.Delete does not throw for a file that is absent, so unchecking
                        // works whether or not the file was installed before.
                        game.deleteFile("Autoexec.con");
                    }

                    // Update/Language/Maps wd & exe file
                    game.copyFile(@"WDFiles\Update22.wd");
                    // The two game branches differ only in file names. Two flags choose one of
                    // four executables, and the choice is always written under the game's own exe
                    // name. For example, modded programs checked and no-OPX unchecked copies the
                    // Fixed\ variant with the OPX suffix.
                    if(game.Name == "The Moon Project") {
                        if(this.cbUseModdedPrograms.Checked) {
                            if(this.cbNoOPX.Checked) {
                                game.copyFile(@"Fixed\TheMoonProject.exe", "TheMoonProject.exe");
                            } else {
                                game.copyFile(@"Fixed\TheMoonProjectOPX.exe", "TheMoonProject.exe");
                            }
                        } else {
                            if(this.cbNoOPX.Checked) {
                                game.copyFile(@"TheMoonProject.exe", "TheMoonProject.exe");
                            } else {
                                game.copyFile(@"TheMoonProjectOPX.exe", "TheMoonProject.exe");
                            }
                        }

                        // Only the German button gets the German language archive; English,
                        // Hungarian, Polish and Russian all get the English one. The other archive
                        // is deleted first, so after a successful run only one of the pair is
                        // present.
                        if(this.rbGerman.Checked) {
                            game.deleteFile(@"WDFiles\Language22TMPen.wd");
                            game.copyFile(@"WDFiles\Language22TMPger.wd");
                        } else {
                            game.deleteFile(@"WDFiles\Language22TMPger.wd");
                            game.copyFile(@"WDFiles\Language22TMPen.wd");
                        }

                        // Both variants are copied to the same target name Levels.wd, so the
                        // checkbox only decides which source ends up under that name.
                        if(this.cbDeleteSkirmishMaps.Checked) {
                            game.copyFile(@"WDFiles\LevelsTMPx.wd", @"WDFiles\Levels.wd");
                        } else {
                            game.copyFile(@"WDFiles\LevelsTMP.wd", @"WDFiles\Levels.wd");
                        }
                    } else if(game.Name == "Lost Souls") {
                        if(this.cbUseModdedPrograms.Checked) {
                            if(this.cbNoOPX.Checked) {
                                game.copyFile(@"Fixed\LostSouls.exe", "LostSouls.exe");
                            } else {
                                game.copyFile(@"Fixed\LostSoulsOPX.exe", "LostSouls.exe");
                            }
                        } else {
                            if(this.cbNoOPX.Checked) {
                                game.copyFile(@"LostSouls.exe", "LostSouls.exe");
                            } else {
                                game.copyFile(@"LostSoulsOPX.exe", "LostSouls.exe");
                            }
                        }

                        if(this.rbGerman.Checked) {
                            game.deleteFile(@"WDFiles\Language22LSen.wd");
                            game.copyFile(@"WDFiles\Language22LSger.wd");
                        } else {
                            game.deleteFile(@"WDFiles\Language22LSger.wd");
                            game.copyFile(@"WDFiles\Language22LSen.wd");
                        }

                        if(this.cbDeleteSkirmishMaps.Checked) {
                            game.copyFile(@"WDFiles\LevelsLSx.wd", @"WDFiles\Levels.wd");
                        } else {
                            game.copyFile(@"WDFiles\LevelsLS.wd", @"WDFiles\Levels.wd");
                        }
                    }
                    // Both writes go under the game's HKLM key, so they need write access to that
                    // part of the registry. A string passed to Registry.SetValue is stored as a
                    // string value, so Version becomes the text 2.2.
                    game.writeHKLM("", "Version", "2.2");
                    // The value is one string with embedded double quotes, written exactly as
                    // given.
                    game.writeHKLM(@"BaseGame\Network\EarthNet\", "AddressIP", "\"EarthNet\"\"netserver.earth2150.com\"");

                    // Patch/OPX
                    game.deleteFile("TheMoonProjectOPX.exe");
                    // Copies under the two OPX-suffixed exe names are removed from the game
                    // folder; the chosen exe was already copied under the real name above.
                    game.deleteFile("LostSoulsOPX.exe");
                    // Without OPX, its archives and text files are removed. With OPX, the archives
                    // are copied, and the text files only when cbDeleteDocs is unchecked. When
                    // cbDeleteDocs is checked, the docs step below deletes the same text files
                    // again.
                    if(this.cbNoOPX.Checked) {
                        game.deleteFile(@"WDFiles\OperationX.wd");
                        game.deleteFile(@"WDFiles\Opx_open_beta.wd");
                        game.deleteFile("OperationX.txt");
                        game.deleteFile("DES Open Beta v1 README.txt");
                        game.deleteFile("opx_changelog.txt");
                        game.deleteFile("changelog1.0.txt");
                        game.deleteFile("Strikeforce_scripts.txt");
                        game.deleteFile("STRIKE FORCE 3_0   Readme.txt");
                    } else {
                        game.copyFile(@"WDFiles\OperationX.wd");
                        game.copyFile(@"WDFiles\Opx_open_beta.wd");
                        if(!this.cbDeleteDocs.Checked) {
                            game.copyFile(@"OperationX.txt");
                            game.copyFile(@"DES Open Beta v1 README.txt");
                            game.copyFile(@"opx_changelog.txt");
                            game.copyFile(@"changelog1.0.txt");
                            game.copyFile(@"Strikeforce_scripts.txt");
                            game.copyFile(@"STRIKE FORCE 3_0   Readme.txt");
                        }
                    }

                    // The modded-programs choice sets five HKCU values together, each to the
                    // opposite of the other branch. Checked gives UseTrueColorTextures=1 and
                    // UseFontsCache, ShowOnStart, Modem and IPX = 0. Integer arguments are stored
                    // as DWORD values.
                    if(this.cbUseModdedPrograms.Checked) {
                        game.deleteFile(@"WDFiles\Update001.wd");
                        game.writeHKCU(@"BaseGame\Graphics\Direct3D\", "UseTrueColorTextures", 1);
                        game.writeHKCU(@"BaseGame\Interface\", "UseFontsCache", 0);
                        game.writeHKCU(@"BaseGame\Intro\", "ShowOnStart", 0);
                        game.writeHKCU(@"BaseGame\Network\Enumeration\", "Modem", 0);
                        game.writeHKCU(@"BaseGame\Network\Enumeration\", "IPX", 0);
                    } else {
                        game.copyFile(@"WDFiles\Update001.wd");
                        game.writeHKCU(@"BaseGame\Graphics\Direct3D\", "UseTrueColorTextures", 0);
                        game.writeHKCU(@"BaseGame\Interface\", "UseFontsCache", 1);
                        game.writeHKCU(@"BaseGame\Intro\", "ShowOnStart", 1);
                        game.writeHKCU(@"BaseGame\Network\Enumeration\", "Modem", 1);
                        game.writeHKCU(@"BaseGame\Network\Enumeration\", "IPX", 1);
                    }

                    // Patch Docs
                    if(!this.cbDeleteDocs.Checked) {
                        // Copies the patch info in German or, for any other language, in English.
                        // The other language's file is not removed here.
                        if(this.rbGerman.Checked) {
                            game.copyFile("Patch22_Info_DE.txt");
                        } else {
                            game.copyFile("Patch22_Info_EN.txt");
                        }
                    } else {
                        // With docs unwanted, both patch info files and all six OPX text files are
                        // deleted, whatever cbNoOPX says.
                        game.deleteFile("Patch22_Info_DE.txt");
                        game.deleteFile("Patch22_Info_EN.txt");
                        game.deleteFile("OperationX.txt");
                        game.deleteFile("DES Open Beta v1 README.txt");
                        game.deleteFile("opx_changelog.txt");
                        game.deleteFile("changelog1.0.txt");
                        game.deleteFile("Strikeforce_scripts.txt");
                        game.deleteFile("STRIKE FORCE 3_0   Readme.txt");
                    }

                    // Maps
                    if(!this.cbNoMaps.Checked) {
                        // Maps are only ever added. With cbNoMaps unchecked, each .lnd/.mis pair
                        // is copied with overwrite; with it checked, nothing already in Levels\ is
                        // deleted.
                        game.copyFile(@"Levels\( 3) FFA v2 [Su].lnd");
                        game.copyFile(@"Levels\( 3) FFA v2 [Su].mis");
                        game.copyFile(@"Levels\( 4) 2v2 + 8 watchers v3.lnd");
                        game.copyFile(@"Levels\( 4) 2v2 + 8 watchers v3.mis");
                        game.copyFile(@"Levels\( 4) Gangsta Paradise (BS)v3.lnd");
                        game.copyFile(@"Levels\( 4) Gangsta Paradise (BS)v3.mis");
                        game.copyFile(@"Levels\( 4) Rus Box (ÑàÒ) fixed res.lnd");
                        game.copyFile(@"Levels\( 4) Rus Box (ÑàÒ) fixed res.mis");
                        game.copyFile(@"Levels\(10) Confrontationfx3.lnd");
                        game.copyFile(@"Levels\(10) Confrontationfx3.mis");
                        game.copyFile(@"Levels\.lnd");
                        game.copyFile(@"Levels\.mis");
                        game.copyFile(@"Levels\12GenerationsV1[S].lnd");
                        game.copyFile(@"Levels\12GenerationsV1[S].mis");
                        game.copyFile(@"Levels\14GenerationsV1[S].lnd");
                        game.copyFile(@"Levels\14GenerationsV1[S].mis");
                        game.copyFile(@"Levels\1v1BattleV2[S].lnd");
                        game.copyFile(@"Levels\1v1BattleV2[S].mis");
                        game.copyFile(@"Levels\1v1BoxV2[S].lnd");
                        game.copyFile(@"Levels\1v1BoxV2[S].mis");
                        game.copyFile(@"Levels\2WingsV1[S].lnd");
                        game.copyFile(@"Levels\2WingsV1[S].mis");
                        game.copyFile(@"Levels\8erGenerationsV1[S].lnd");
                        game.copyFile(@"Levels\8erGenerationsV1[S].mis");
                        game.copyFile(@"Levels\CoolBoxV1[S].lnd");
                        game.copyFile(@"Levels\CoolBoxV1[S].mis");
                        game.copyFile(@"Levels\CoolBoxV1[w].lnd");
                        game.copyFile(@"Levels\CoolBoxV1[w].mis");
                        game.copyFile(@"Levels\CornerBoxV1[S].lnd");
                        game.copyFile(@"Levels\CornerBoxV1[S].mis");
                        game.copyFile(@"Levels\dropZoneV1[S].lnd");
                        game.copyFile(@"Levels\dropZoneV1[S].mis");
                        game.copyFile(@"Levels\GenerationsV1[S].lnd");
                        game.copyFile(@"Levels\GenerationsV1[S].mis");
                        game.copyFile(@"Levels\GTXTremeV3[Su].lnd");
                        game.copyFile(@"Levels\GTXTremeV3[Su].mis");
                        game.copyFile(@"Levels\Hot ValleyBEV6.lnd");
                        game.copyFile(@"Levels\Hot ValleyBEV6.mis");
                        game.copyFile(@"Levels\HotBoxV1[S].lnd");
                        game.copyFile(@"Levels\HotBoxV1[S].mis");
                        game.copyFile(@"Levels\MagicFieldsV1[S].lnd");
                        game.copyFile(@"Levels\MagicFieldsV1[S].mis");
                        game.copyFile(@"Levels\NewWorldV8[S].lnd");
                        game.copyFile(@"Levels\NewWorldV8[S].mis");
                        game.copyFile(@"Levels\PlatinumBoxV1[S].lnd");
                        game.copyFile(@"Levels\PlatinumBoxV1[S].mis");
                        game.copyFile(@"Levels\ProBoxV1[S].lnd");
                        game.copyFile(@"Levels\ProBoxV1[S].mis");
                        game.copyFile(@"Levels\SandboxV1[S].lnd");
                        game.copyFile(@"Levels\SandboxV1[S].mis");
                    }
                }

                // Runs once after the per-game loop and targets moosDir as last set by the folder
                // dialog. The first copyGeneralFile call creates the subfolder that writeMoosIni
                // needs.
                if(this.cbInstallMoos.Checked) {
                    copyGeneralFile(@"Moos 2.1\moos2.1.exe", this.moosDir + @"\Moos 2.1\moos2.1.exe");
                    copyGeneralFile(@"Moos 2.1\english.ini", this.moosDir + @"\Moos 2.1\english.ini");
                    copyGeneralFile(@"Moos 2.1\german.ini", this.moosDir + @"\Moos 2.1\german.ini");
                    copyGeneralFile(@"Moos 2.1\hungarian.ini", this.moosDir + @"\Moos 2.1\hungarian.ini");
                    copyGeneralFile(@"Moos 2.1\polish.ini", this.moosDir + @"\Moos 2.1\polish.ini");
                    copyGeneralFile(@"Moos 2.1\russian.ini", this.moosDir + @"\Moos 2.1\russian.ini");

                    // Language
                    if(this.rbEnglish.Checked) {
                        writeMoosIni("english.ini");
                    } else if(this.rbGerman.Checked) {
                        writeMoosIni("german.ini");
                    } else if(this.rbHungarian.Checked) {
                        writeMoosIni("hungarian.ini");
                    } else if(this.rbPolish.Checked) {
                        writeMoosIni("polish.ini");
                    } else if(this.rbRussian.Checked) {
                        writeMoosIni("russian.ini");
                    }

                    if(!this.cbDeleteDocs.Checked) {
                        copyGeneralFile(@"Moos 2.1\readme.txt", this.moosDir + @"\Moos 2.1\readme.txt");
                    }
                }

                // Show explorer with file selected
                foreach(Game game in this.games) {
                    // Opens one Explorer window per game with its executable selected. DataPath
                    // already ends in a backslash, so the file name is appended directly.
                    if(game.Name == "The Moon Project") {
                        Process.Start("explorer.exe", "/e, /select," + game.DataPath + "TheMoonProject.exe");
                    } else if(game.Name == "Lost Souls") {
                        Process.Start("explorer.exe", "/e, /select," + game.DataPath + "LostSouls.exe");
                    }
                }
                // One more Explorer window, on the companion program, but only when it was
                // installed in this run.
                if(this.cbInstallMoos.Checked) {
                    Process.Start("explorer.exe", "/e, /select," + this.moosDir + @"\Moos 2.1\moos2.1.exe");
                }
            } catch(Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after success and after a reported error alike, so each launch of the form
            // applies the update at most once.
            this.Close();
        }

        /// <summary>
        /// Overwrites moos.ini with one line naming the language file, for example
        /// languagefile=german.ini followed by a \n. The folder must already exist, which the
        /// earlier copies in btUpdate_Click take care of.
        /// </summary>
        private void writeMoosIni(String languageFile) {
            File.WriteAllText(this.moosDir + @"\Moos 2.1\moos.ini", "languagefile=" + languageFile + "\n");
        }

        /// <summary>
        /// Creates the destination folder and any missing parents, then copies with overwrite
        /// enabled. The source is a relative path resolved against the process's current directory;
        /// a missing source throws, and btUpdate_Click reports the error.
        /// </summary>
        private static void copyGeneralFile(String source, String destination) {
            if(!Directory.Exists(Path.GetDirectoryName(destination))) {
                Directory.CreateDirectory(Path.GetDirectoryName(destination));
            }
            File.Copy(source, destination, true);
        }

        /// <summary>
        /// The folder is only asked for on checking, since Click fires after Checked has already
        /// toggled; unchecking keeps the last folder. The dialog result is not tested, so on Cancel
        /// SelectedPath keeps the value it was given, which is the current moosDir.
        /// </summary>
        private void cbInstallMoos_Click(object sender, EventArgs e) {
            if(!this.cbInstallMoos.Checked) return;
            this.BrowserDialog.SelectedPath = this.moosDir;
            this.BrowserDialog.Description = description.Replace("<%0>", "Moos 2.1");
            this.BrowserDialog.ShowDialog();
            this.moosDir = this.BrowserDialog.SelectedPath;
        }

        /// <summary>
        /// Wraps one installation: its registry subkey relative to SOFTWARE roots, and the install
        /// folder read from that key. The file and registry helpers take paths relative to these
        /// two values.
        /// </summary>
        private class Game {
            private const String HKCU = @"HKEY_CURRENT_USER\";
            private const String HKLM = @"HKEY_LOCAL_MACHINE\";

            private String name;
            private String regPath;
            private String dataPath;

            /// <summary>
            /// Throws when the HKLM subkey does not exist; the form's constructor catches this to
            /// skip the game.
            /// </summary>
            public Game(String name, String regPath) {
                this.name = name;
                this.regPath = regPath;

                using(RegistryKey key = Registry.LocalMachine.OpenSubKey(regPath)) {
                    if(key == null) {
                        throw new Exception();
                    }
                }

                // Reads DataPath from BaseGame\FileSystem\ under the key, keeps only the text
                // before the first '/', and normalises it to end in one backslash. Example:
                // C:\Games\X/extra becomes C:\Games\X, then C:\Games\X\, then GetDirectoryName
                // gives C:\Games\X, and the final append gives C:\Games\X\. A missing value makes
                // GetValue return null and ToString throw, which also skips the game.
                this.dataPath = Path.GetDirectoryName(Registry.GetValue(HKLM + regPath + @"BaseGame\FileSystem\", "DataPath", null).ToString().Split(new char[] { '/' })[0] + "\\") + "\\";
            }

            public String Name {
                get {
                    return this.name;
                }
            }

            public String RegPath {
                get {
                    return this.regPath;
                }
            }

            public String DataPath {
                get {
                    return this.dataPath;
                }
            }

            public void copyFile(String source) {
                this.copyFile(source, source);
            }

            /// <summary>
            /// Only the destination is placed under DataPath. The source stays relative to the
            /// setup's current directory, so destination may rename the file, as the exe and
            /// Levels.wd copies do.
            /// </summary>
            public void copyFile(String source, String destination) {
                TMPLSSetup.copyGeneralFile(source, this.dataPath + destination);
            }

            /// <summary>
            /// Deletes under DataPath; a file that is absent is not an error.
            /// </summary>
            public void deleteFile(String source) {
                File.Delete(this.dataPath + source);
            }

            /// <summary>
            /// keyName is appended to the game's key, so an empty string targets that key itself.
            /// Registry.SetValue creates any missing subkeys on the way.
            /// </summary>
            public void writeHKLM(String keyName, String valueName, Object value) {
                Registry.SetValue(HKLM + this.regPath + keyName, valueName, value);
            }

            /// <summary>
            /// Same relative path as writeHKLM, but under HKEY_CURRENT_USER, so per-user values sit
            /// beside the machine-wide ones.
            /// </summary>
            public void writeHKCU(String keyName, String valueName, Object value) {
                Registry.SetValue(HKCU + this.regPath + keyName, valueName, value);
            }

            /// <summary>
            /// Returns null when the key or the value is missing, which is the case TMPLSSetup_Load
            /// tests for.
            /// </summary>
            public Object getHKLM(String keyName, String valueName) {
                return Registry.GetValue(HKLM + this.regPath + keyName, valueName, null);
            }

            /// <summary>
            /// Same lookup as getHKLM, under HKEY_CURRENT_USER.
            /// </summary>
            public Object getHKCU(String keyName, String valueName) {
                return Registry.GetValue(HKCU + this.regPath + keyName, valueName, null);
            }
        }

        #region GUI
        /// <summary>
        /// Disposes the components that were registered in this.components, such as the image list
        /// and context menu, before the base form does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates, lays out and captions all controls, and wires the Click, LinkClicked and Load
        /// handlers. It runs before the constructor searches for games. Its defaults are what
        /// btUpdate_Click sees unless the user changes them: English checked, and framerate, modded
        /// programs, delete docs and delete skirmish maps all checked.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TMPLSSetup));
            this.gLanguage = new System.Windows.Forms.GroupBox();
            this.rbPolish = new System.Windows.Forms.RadioButton();
            this.IconsLanguage = new System.Windows.Forms.ImageList(this.components);
            this.rbRussian = new System.Windows.Forms.RadioButton();
            this.rbHungarian = new System.Windows.Forms.RadioButton();
            this.rbGerman = new System.Windows.Forms.RadioButton();
            this.rbEnglish = new System.Windows.Forms.RadioButton();
            this.gMoos = new System.Windows.Forms.GroupBox();
            this.uMoos = new System.Windows.Forms.LinkLabel();
            this.cbInstallMoos = new System.Windows.Forms.CheckBox();
            this.pMoos = new System.Windows.Forms.PictureBox();
            this.lMoos = new System.Windows.Forms.Label();
            this.BrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.gMaps = new System.Windows.Forms.GroupBox();
            this.cbDeleteSkirmishMaps = new System.Windows.Forms.CheckBox();
            this.uMaps = new System.Windows.Forms.LinkLabel();
            this.cbNoMaps = new System.Windows.Forms.CheckBox();
            this.pMaps = new System.Windows.Forms.PictureBox();
            this.lMaps = new System.Windows.Forms.Label();
            this.btUpdate = new System.Windows.Forms.Button();
            this.gPatchAndOPX = new System.Windows.Forms.GroupBox();
            this.cbDeleteDocs = new System.Windows.Forms.CheckBox();
            this.cbSetFramerate = new System.Windows.Forms.CheckBox();
            this.cbUseModdedPrograms = new System.Windows.Forms.CheckBox();
            this.uOPX = new System.Windows.Forms.LinkLabel();
            this.cbNoOPX = new System.Windows.Forms.CheckBox();
            this.pOPX = new System.Windows.Forms.PictureBox();
            this.lPatchAndOPX = new System.Windows.Forms.Label();
            this.cGame = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.oTMP = new System.Windows.Forms.ToolStripMenuItem();
            this.oLS = new System.Windows.Forms.ToolStripMenuItem();
            this.oTMPLS = new System.Windows.Forms.ToolStripMenuItem();
            this.gLanguage.SuspendLayout();
            this.gMoos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMoos)).BeginInit();
            this.gMaps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMaps)).BeginInit();
            this.gPatchAndOPX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pOPX)).BeginInit();
            this.cGame.SuspendLayout();
            this.SuspendLayout();
            // 
            // gLanguage
            // 
            this.gLanguage.Controls.Add(this.rbPolish);
            this.gLanguage.Controls.Add(this.rbRussian);
            this.gLanguage.Controls.Add(this.rbHungarian);
            this.gLanguage.Controls.Add(this.rbGerman);
            this.gLanguage.Controls.Add(this.rbEnglish);
            this.gLanguage.Location = new System.Drawing.Point(12, 12);
            this.gLanguage.Name = "gLanguage";
            this.gLanguage.Size = new System.Drawing.Size(97, 343);
            this.gLanguage.TabIndex = 0;
            this.gLanguage.TabStop = false;
            // 
            // rbPolish
            // 
            this.rbPolish.ImageIndex = 3;
            this.rbPolish.ImageList = this.IconsLanguage;
            this.rbPolish.Location = new System.Drawing.Point(6, 211);
            this.rbPolish.Name = "rbPolish";
            this.rbPolish.Size = new System.Drawing.Size(85, 58);
            this.rbPolish.TabIndex = 3;
            this.rbPolish.Text = "Polski";
            this.rbPolish.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rbPolish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rbPolish.UseVisualStyleBackColor = true;
            this.rbPolish.Click += new System.EventHandler(this.changeLanguage);
            // 
            // IconsLanguage
            // 
            this.IconsLanguage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconsLanguage.ImageStream")));
            this.IconsLanguage.TransparentColor = System.Drawing.Color.Transparent;
            this.IconsLanguage.Images.SetKeyName(0, "en.png");
            this.IconsLanguage.Images.SetKeyName(1, "ger.png");
            this.IconsLanguage.Images.SetKeyName(2, "hu.png");
            this.IconsLanguage.Images.SetKeyName(3, "pl.png");
            this.IconsLanguage.Images.SetKeyName(4, "ru.png");
            // 
            // rbRussian
            // 
            this.rbRussian.ImageIndex = 4;
            this.rbRussian.ImageList = this.IconsLanguage;
            this.rbRussian.Location = new System.Drawing.Point(6, 275);
            this.rbRussian.Name = "rbRussian";
            this.rbRussian.Size = new System.Drawing.Size(85, 58);
            this.rbRussian.TabIndex = 4;
            this.rbRussian.Text = "Русский";
            this.rbRussian.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rbRussian.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rbRussian.UseVisualStyleBackColor = true;
            this.rbRussian.Click += new System.EventHandler(this.changeLanguage);
            // 
            // rbHungarian
            // 
            this.rbHungarian.ImageIndex = 2;
            this.rbHungarian.ImageList = this.IconsLanguage;
            this.rbHungarian.Location = new System.Drawing.Point(6, 147);
            this.rbHungarian.Name = "rbHungarian";
            this.rbHungarian.Size = new System.Drawing.Size(85, 58);
            this.rbHungarian.TabIndex = 2;
            this.rbHungarian.Text = "Magyar";
            this.rbHungarian.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rbHungarian.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rbHungarian.UseVisualStyleBackColor = true;
            this.rbHungarian.Click += new System.EventHandler(this.changeLanguage);
            // 
            // rbGerman
            // 
            this.rbGerman.ImageIndex = 1;
            this.rbGerman.ImageList = this.IconsLanguage;
            this.rbGerman.Location = new System.Drawing.Point(6, 83);
            this.rbGerman.Name = "rbGerman";
            this.rbGerman.Size = new System.Drawing.Size(85, 58);
            this.rbGerman.TabIndex = 1;
            this.rbGerman.Text = "Deutsch";
            this.rbGerman.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rbGerman.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rbGerman.UseVisualStyleBackColor = true;
            this.rbGerman.Click += new System.EventHandler(this.changeLanguage);
            // 
            // rbEnglish
            // 
            this.rbEnglish.Checked = true;
            this.rbEnglish.ImageIndex = 0;
            this.rbEnglish.ImageList = this.IconsLanguage;
            this.rbEnglish.Location = new System.Drawing.Point(6, 19);
            this.rbEnglish.Name = "rbEnglish";
            this.rbEnglish.Size = new System.Drawing.Size(85, 58);
            this.rbEnglish.TabIndex = 0;
            this.rbEnglish.TabStop = true;
            this.rbEnglish.Text = "English";
            this.rbEnglish.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rbEnglish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rbEnglish.UseVisualStyleBackColor = true;
            this.rbEnglish.Click += new System.EventHandler(this.changeLanguage);
            // 
            // gMoos
            // 
            this.gMoos.Controls.Add(this.uMoos);
            this.gMoos.Controls.Add(this.cbInstallMoos);
            this.gMoos.Controls.Add(this.pMoos);
            this.gMoos.Controls.Add(this.lMoos);
            this.gMoos.Location = new System.Drawing.Point(115, 203);
            this.gMoos.Name = "gMoos";
            this.gMoos.Size = new System.Drawing.Size(382, 119);
            this.gMoos.TabIndex = 2;
            this.gMoos.TabStop = false;
            this.gMoos.Text = "Moos 2.1";
            // 
            // uMoos
            // 
            this.uMoos.AutoSize = true;
            this.uMoos.Location = new System.Drawing.Point(44, 96);
            this.uMoos.Name = "uMoos";
            this.uMoos.Size = new System.Drawing.Size(116, 13);
            this.uMoos.TabIndex = 2;
            this.uMoos.TabStop = true;
            this.uMoos.Text = "http://www.mod-portal.example/?moos";
            this.uMoos.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uMoos_LinkClicked);
            // 
            // cbInstallMoos
            // 
            this.cbInstallMoos.AutoSize = true;
            this.cbInstallMoos.Location = new System.Drawing.Point(47, 76);
            this.cbInstallMoos.Name = "cbInstallMoos";
            this.cbInstallMoos.Size = new System.Drawing.Size(100, 17);
            this.cbInstallMoos.TabIndex = 1;
            this.cbInstallMoos.Text = "Install Moos 2.1";
            this.cbInstallMoos.UseVisualStyleBackColor = true;
            this.cbInstallMoos.Click += new System.EventHandler(this.cbInstallMoos_Click);
            // 
            // pMoos
            // 
            this.pMoos.ErrorImage = null;
            this.pMoos.Image = ((System.Drawing.Image)(resources.GetObject("pMoos.Image")));
            this.pMoos.InitialImage = null;
            this.pMoos.Location = new System.Drawing.Point(6, 16);
            this.pMoos.Name = "pMoos";
            this.pMoos.Size = new System.Drawing.Size(32, 32);
            this.pMoos.TabIndex = 1;
            this.pMoos.TabStop = false;
            // 
            // lMoos
            // 
            this.lMoos.Location = new System.Drawing.Point(44, 16);
            this.lMoos.Name = "lMoos";
            this.lMoos.Size = new System.Drawing.Size(332, 57);
            this.lMoos.TabIndex = 0;
            this.lMoos.Text = "Moos 2.1 makes it possible to connect to the MoonNet without starting the game.\r\n" +
                "Available in English, German, Hungarian, Polish and Russin Language.";
            // 
            // BrowserDialog
            // 
            this.BrowserDialog.Description = "Where do you want to unpack <%0>?";
            // 
            // gMaps
            // 
            this.gMaps.Controls.Add(this.cbDeleteSkirmishMaps);
            this.gMaps.Controls.Add(this.uMaps);
            this.gMaps.Controls.Add(this.cbNoMaps);
            this.gMaps.Controls.Add(this.pMaps);
            this.gMaps.Controls.Add(this.lMaps);
            this.gMaps.Location = new System.Drawing.Point(115, 328);
            this.gMaps.Name = "gMaps";
            this.gMaps.Size = new System.Drawing.Size(382, 143);
            this.gMaps.TabIndex = 3;
            this.gMaps.TabStop = false;
            this.gMaps.Text = "Maps";
            // 
            // cbDeleteSkirmishMaps
            // 
            this.cbDeleteSkirmishMaps.AutoSize = true;
            this.cbDeleteSkirmishMaps.Checked = true;
            this.cbDeleteSkirmishMaps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDeleteSkirmishMaps.Location = new System.Drawing.Point(47, 101);
            this.cbDeleteSkirmishMaps.Name = "cbDeleteSkirmishMaps";
            this.cbDeleteSkirmishMaps.Size = new System.Drawing.Size(224, 17);
            this.cbDeleteSkirmishMaps.TabIndex = 2;
            this.cbDeleteSkirmishMaps.Text = "Delete maps like Grimaldi, Agean Sea etc.";
            this.cbDeleteSkirmishMaps.UseVisualStyleBackColor = true;
            // 
            // uMaps
            // 
            this.uMaps.AutoSize = true;
            this.uMaps.Location = new System.Drawing.Point(44, 121);
            this.uMaps.Name = "uMaps";
            this.uMaps.Size = new System.Drawing.Size(116, 13);
            this.uMaps.TabIndex = 3;
            this.uMaps.TabStop = true;
            this.uMaps.Text = "http://www.mod-portal.example/?mods";
            this.uMaps.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uMaps_LinkClicked);
            // 
            // cbNoMaps
            // 
            this.cbNoMaps.AutoSize = true;
            this.cbNoMaps.Location = new System.Drawing.Point(47, 78);
            this.cbNoMaps.Name = "cbNoMaps";
            this.cbNoMaps.Size = new System.Drawing.Size(139, 17);
            this.cbNoMaps.TabIndex = 1;
            this.cbNoMaps.Text = "I don\'t need those maps";
            this.cbNoMaps.UseVisualStyleBackColor = true;
            // 
            // pMaps
            // 
            this.pMaps.ErrorImage = null;
            this.pMaps.Image = ((System.Drawing.Image)(resources.GetObject("pMaps.Image")));
            this.pMaps.InitialImage = null;
            this.pMaps.Location = new System.Drawing.Point(6, 16);
            this.pMaps.Name = "pMaps";
            this.pMaps.Size = new System.Drawing.Size(32, 32);
            this.pMaps.TabIndex = 1;
            this.pMaps.TabStop = false;
            // 
            // lMaps
            // 
            this.lMaps.Location = new System.Drawing.Point(44, 16);
            this.lMaps.Name = "lMaps";
            this.lMaps.Size = new System.Drawing.Size(332, 59);
            this.lMaps.TabIndex = 0;
            this.lMaps.Text = "This are the default maps used for online gaming.\r\nWhen you don\'t install them y" +
                "ou have to download them in the game which will take much longer.";
            // 
            // btUpdate
            // 
            this.btUpdate.Location = new System.Drawing.Point(410, 477);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(87, 24);
            this.btUpdate.TabIndex = 4;
            this.btUpdate.Text = "Update";
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // gPatchAndOPX
            // 
            this.gPatchAndOPX.Controls.Add(this.cbDeleteDocs);
            this.gPatchAndOPX.Controls.Add(this.cbSetFramerate);
            this.gPatchAndOPX.Controls.Add(this.cbUseModdedPrograms);
            this.gPatchAndOPX.Controls.Add(this.uOPX);
            this.gPatchAndOPX.Controls.Add(this.cbNoOPX);
            this.gPatchAndOPX.Controls.Add(this.pOPX);
            this.gPatchAndOPX.Controls.Add(this.lPatchAndOPX);
            this.gPatchAndOPX.Location = new System.Drawing.Point(115, 12);
            this.gPatchAndOPX.Name = "gPatchAndOPX";
            this.gPatchAndOPX.Size = new System.Drawing.Size(382, 185);
            this.gPatchAndOPX.TabIndex = 1;
            this.gPatchAndOPX.TabStop = false;
            this.gPatchAndOPX.Text = "Patch 2.2/OperationX Public Beta III";
            // 
            // cbDeleteDocs
            // 
            this.cbDeleteDocs.AutoSize = true;
            this.cbDeleteDocs.Checked = true;
            this.cbDeleteDocs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDeleteDocs.Location = new System.Drawing.Point(47, 144);
            this.cbDeleteDocs.Name = "cbDeleteDocs";
            this.cbDeleteDocs.Size = new System.Drawing.Size(178, 17);
            this.cbDeleteDocs.TabIndex = 4;
            this.cbDeleteDocs.Text = "I don\'t need the documentations";
            this.cbDeleteDocs.UseVisualStyleBackColor = true;
            // 
            // cbSetFramerate
            // 
            this.cbSetFramerate.AutoSize = true;
            this.cbSetFramerate.Checked = true;
            this.cbSetFramerate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSetFramerate.Location = new System.Drawing.Point(47, 121);
            this.cbSetFramerate.Name = "cbSetFramerate";
            this.cbSetFramerate.Size = new System.Drawing.Size(130, 17);
            this.cbSetFramerate.TabIndex = 3;
            this.cbSetFramerate.Text = "Set framerate to 30fps";
            this.cbSetFramerate.UseVisualStyleBackColor = true;
            // 
            // cbUseModdedPrograms
            // 
            this.cbUseModdedPrograms.AutoSize = true;
            this.cbUseModdedPrograms.Checked = true;
            this.cbUseModdedPrograms.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseModdedPrograms.Location = new System.Drawing.Point(47, 62);
            this.cbUseModdedPrograms.Name = "cbUseModdedPrograms";
            this.cbUseModdedPrograms.Size = new System.Drawing.Size(249, 30);
            this.cbUseModdedPrograms.TabIndex = 1;
            this.cbUseModdedPrograms.Text = "Use modified Programs which doesn\'t need\r\nUpdate001.wd and save profiles in Players" +
                "OPX";
            this.cbUseModdedPrograms.UseVisualStyleBackColor = true;
            // 
            // uOPX
            // 
            this.uOPX.AutoSize = true;
            this.uOPX.Location = new System.Drawing.Point(44, 164);
            this.uOPX.Name = "uOPX";
            this.uOPX.Size = new System.Drawing.Size(155, 13);
            this.uOPX.TabIndex = 5;
            this.uOPX.TabStop = true;
            this.uOPX.Text = "http://www.opx-mod.example/";
            this.uOPX.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uOPX_LinkClicked);
            // 
            // cbNoOPX
            // 
            this.cbNoOPX.AutoSize = true;
            this.cbNoOPX.Location = new System.Drawing.Point(47, 98);
            this.cbNoOPX.Name = "cbNoOPX";
            this.cbNoOPX.Size = new System.Drawing.Size(164, 17);
            this.cbNoOPX.TabIndex = 2;
            this.cbNoOPX.Text = "Install Patch 2.2 without OPX";
            this.cbNoOPX.UseVisualStyleBackColor = true;
            // 
            // pOPX
            // 
            this.pOPX.ErrorImage = null;
            this.pOPX.Image = ((System.Drawing.Image)(resources.GetObject("pOPX.Image")));
            this.pOPX.InitialImage = null;
            this.pOPX.Location = new System.Drawing.Point(6, 16);
            this.pOPX.Name = "pOPX";
            this.pOPX.Size = new System.Drawing.Size(32, 32);
            this.pOPX.TabIndex = 1;
            this.pOPX.TabStop = false;
            // 
            // lPatchAndOPX
            // 
            this.lPatchAndOPX.Location = new System.Drawing.Point(44, 16);
            this.lPatchAndOPX.Name = "lPatchAndOPX";
            this.lPatchAndOPX.Size = new System.Drawing.Size(332, 43);
            this.lPatchAndOPX.TabIndex = 0;
            this.lPatchAndOPX.Text = "This will install the Patch 2.2 and Operation X Public Beta III.\r\nWithout this up" +
                "dates you cannot play online games.";
            // 
            // cGame
            // 
            this.cGame.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oTMP,
            this.oLS,
            this.oTMPLS});
            this.cGame.Name = "cGame";
            this.cGame.Size = new System.Drawing.Size(224, 70);
            // 
            // oTMP
            // 
            this.oTMP.Name = "oTMP";
            this.oTMP.Size = new System.Drawing.Size(223, 22);
            this.oTMP.Text = "The Moon Project";
            // 
            // oLS
            // 
            this.oLS.Name = "oLS";
            this.oLS.Size = new System.Drawing.Size(223, 22);
            this.oLS.Text = "Lost Souls";
            // 
            // oTMPLS
            // 
            this.oTMPLS.Name = "oTMPLS";
            this.oTMPLS.Size = new System.Drawing.Size(223, 22);
            this.oTMPLS.Text = "The Moon Project & Lost Souls";
            // 
            // TMPLSSetup
            // 
            this.AcceptButton = this.btUpdate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 510);
            this.Controls.Add(this.gPatchAndOPX);
            this.Controls.Add(this.gMoos);
            this.Controls.Add(this.gMaps);
            this.Controls.Add(this.gLanguage);
            this.Controls.Add(this.btUpdate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "TMPLSSetup";
            this.Text = "TMP/LS Setup";
            this.Load += new System.EventHandler(this.TMPLSSetup_Load);
            this.gLanguage.ResumeLayout(false);
            this.gMoos.ResumeLayout(false);
            this.gMoos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMoos)).EndInit();
            this.gMaps.ResumeLayout(false);
            this.gMaps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMaps)).EndInit();
            this.gPatchAndOPX.ResumeLayout(false);
            this.gPatchAndOPX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pOPX)).EndInit();
            this.cGame.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
