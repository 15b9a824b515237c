/*
 * Holds the application's persistent data as one process-wide instance: the communicators, the
 * language, the sound settings and the custom image counter. getInstance loads it from file on
 * first use, or starts a fresh one and marks the first run. Non-serialized fields track the
 * current UI selection. store writes the whole instance back, while save and delete also play a
 * sound. The static panel methods decide which screen comes next, running the password prompt for
 * the selected communicator when needed.
 */
using System;
using System.Collections.Generic;
using CRS290NET.gui;
using System.Windows.Forms;
using System.Linq;
using CRS290NET.Properties;
using System.Xml.Serialization;
using System.Globalization;

namespace CRS290NET
{
    public class State
    {
        public const string IT = "it";
        public const string EN = "en";
        public const string ES = "es";
        public static string[] LANGUAGES = new string[] { IT, EN, ES };
        /// <summary>
        /// Cap enforced by addComunicator.
        /// </summary>
        public const int MAX_COMUNICATORS = 4;
        /// <summary>
        /// The single shared instance, set by init and returned by getInstance; moveUp, moveDown
        /// and resetImage store through it.
        /// </summary>
        private static State state;
        /// <summary>
        /// Set by init when no saved state could be read; getComunicatorPanel then shows the
        /// language panel.
        /// </summary>
        private static bool firstRun = false;
        [XmlIgnore]
        private Comunicator selectedComunicator;

        [XmlIgnore]
        private DeviceAreas selectedArea = DeviceAreas.NO_AREA;

        [XmlIgnore]
        private Device selectedDevice;

        [XmlIgnore]
        private Command selectedCommand;

        private List<Comunicator> comunicators;
        private String language;
        private short[] sounds;
        /// <summary>
        /// Counter for custom images that starts at CUSTOM_IMAGES_INDEX and is persisted with the
        /// state.
        /// </summary>
        private short fileImageWrapperCounter = Constants.CUSTOM_IMAGES_INDEX;

        /// <summary>
        /// Sounds is sized to Constants.SOUNDS with every entry 0. Setting Language to EN also
        /// applies the English culture to Resources.
        /// </summary>
        public State()
        {
            this.comunicators = new List<Comunicator>();
            this.sounds = new short[Constants.SOUNDS.Length];
            this.Language = EN;
        }

        public static bool FirstRun
        {
            get { return State.firstRun; }
            set { State.firstRun = value; }
        }

        public void store()
        {
            Utilities.writeFile(this);
        }

        public void save()
        {
            this.store();
            Utilities.playSaved();
        }
        public void delete()
        {
            this.store();
            Utilities.playDeleted();
        }

        public bool hasComunicator(Comunicator comunicator)
        {
            bool result = false;
            foreach (Comunicator c in comunicators)
            {
                if (c.Equals(comunicator))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing if the communicator is already present or MAX_COMUNICATORS are stored.
        /// Otherwise it gets Position max + 1, e.g. 3 when positions 1 and 2 exist.
        /// </summary>
        public void addComunicator(Comunicator comunicator)
        {
            bool alreadyIn = this.hasComunicator(comunicator);
            if (!alreadyIn && this.countComunicators() < MAX_COMUNICATORS)
            {
                short position = this.getMaxPosition();
                comunicator.Position = (short)(position + 1);
                comunicators.Add(comunicator);
            }
        }

        public void removeComunicator(Comunicator comunicator)
        {
            if (comunicators.Contains(comunicator))
            {
                comunicators.Remove(comunicator);
            }
        }

        public int countComunicators()
        {
            return this.comunicators.Count;
        }

        public bool hasComunicators()
        {
            return comunicators.Count > 0;
        }

        public bool hasMultipleComunicators()
        {
            return comunicators.Count > 1;
        }

        public bool canAddNewComunicator()
        {
            return this.comunicators.Count < Constants.MAX_COMUNICATOR_NUMBER;
        }

        /// <summary>
        /// Swaps Position with the preceding communicator in list order, stores, then re-sorts so
        /// the list follows the swapped positions. The stored Position values carry the new order,
        /// so it survives a reload even though the list is written before sorting.
        /// </summary>
        public void moveUp(Comunicator comunicator)
        {
            if (hasBefore(comunicator))
            {
                int index = comunicators.IndexOf(comunicator);
                Comunicator prev = this.Comunicators[index - 1];
                short tmp = comunicator.Position;
                comunicator.Position = prev.Position;
                prev.Position = tmp;
                state.store();
                comunicators.Sort();
            }
        }

        public void moveDown(Comunicator comunicator)
        {
            if (hasAfter(comunicator))
            {
                int index = comunicators.IndexOf(comunicator);
                Comunicator next = this.Comunicators[index + 1];
                short tmp = comunicator.Position;
                comunicator.Position = next.Position;
                next.Position = tmp;
                state.store();
                comunicators.Sort();
            }
        }


        /// <summary>
        /// False for the first communicator, and for one not in the list, where IndexOf gives -1.
        /// </summary>
        public bool hasBefore(Comunicator comunicator)
        {
            int index = this.Comunicators.IndexOf(comunicator);
            return index > 0;

        }

        /// <summary>
        /// True when the communicator is not last in list order.
        /// </summary>
        public bool hasAfter(Comunicator comunicator)
        {
            int index = this.Comunicators.IndexOf(comunicator);
            return index < (this.Comunicators.Count - 1);
        }



        /// <summary>
        /// Loads the saved state. An ApplicationException while reading means starting empty and
        /// flagging the first run, while other exception types propagate. Command storage is
        /// initialised in both cases.
        /// </summary>
        public static void init()
        {
            try
            {
                state = Utilities.readFromFile();
            }
            catch (ApplicationException e)
            {
                state = new State();
                firstRun = true;
            }
            CommandStorage.init();
        }

        /// <summary>
        /// Lazy access to the singleton: every caller shares the same instance, and the first call
        /// triggers init.
        /// </summary>
        public static State getInstance()
        {
            if (state == null)
            {
                init();
            }
            return state;
        }
        public short[] Sounds
        {
            get { return sounds; }
            set { this.sounds = value; }
        }
        [XmlIgnore]
        public Comunicator SelectedComunicator
        {
            get { return selectedComunicator; }
            set { this.selectedComunicator = value; }
        }
        [XmlIgnore]
        public DeviceAreas SelectedArea
        {
            get { return selectedArea; }
            set { this.selectedArea = value; }
        }
        [XmlIgnore]
        public Device SelectedDevice
        {
            get { return selectedDevice; }
            set { this.selectedDevice = value; }
        }
        [XmlIgnore]
        public Command SelectedCommand
        {
            get { return selectedCommand; }
            set { this.selectedCommand = value; }
        }


        public List<Comunicator> Comunicators
        {
            get { return comunicators; }
            set { this.comunicators = value; }
        }

        public String Language
        {
            get { return language; }
            set
            {
                this.language = value;
                // Switches the culture Resources uses for later lookups, so the value must be a
                // name CultureInfo accepts.
                CRS290NET.Properties.Resources.Culture = new CultureInfo(language);
            }
        }


        /// <summary>
        /// Sorts the stored list in place by Position and returns that same list, not a copy.
        /// </summary>
        public List<Comunicator> getSortedComunicators()
        {
            comunicators.Sort();
            return comunicators;
        }

        #region Comunicator metohds

        public short getMaxPosition()
        {
            short result = 0;
            foreach (Comunicator c in comunicators)
            {
                if (c.Position > result)
                {
                    result = c.Position;
                }
            }
            return result;
        }

        /// <summary>
        /// Asks every communicator to drop the image id. The conditional keeps modified true once
        /// any call reports a change, and the state is stored only then.
        /// </summary>
        public void resetImage(short id)
        {
            bool modified = false;
            bool curr;
            foreach (Comunicator c in this.Comunicators)
            {
                curr = c.resetImage(id);
                modified = modified ? modified : curr;
            }
            if (modified)
            {
                state.store();
            }
        }

        public short FileImageWrapperCounter
        {
            get { return fileImageWrapperCounter; }
            set { this.fileImageWrapperCounter = value; }
        }
        #endregion

        #region State AbstractPanel

        /// <summary>
        /// Chooses the screen for the selected communicator, which must be set beforehand; the
        /// counts are taken before any prompt. Without a password, or when already signed in, it
        /// goes straight to the panel choice at the end. Otherwise the password form repeats until
        /// a correct entry, a cancel (back to the communicator list) or the last allowed wrong
        /// entry.
        /// </summary>
        public static ApplicationPanel getDevicePanel()
        {
            ApplicationPanel result = null;

            State myState = getInstance();
            int comunicatorsCount = myState.countComunicators();
            int devicesCount = myState.selectedComunicator.countDevices();
            int bookmarkedCount = myState.selectedComunicator.countBookmarkedDevices();
            bool isUnique = (comunicatorsCount == 1);
            bool signedIn = !myState.selectedComunicator.HasPassword || myState.selectedComunicator.SignedIn;
            String password = "";
            try
            {
                // password becomes null only on cancel, which ends the loop.
                while (!signedIn && (password != null))
                {
                    CommandPasswordForm cpf = new CommandPasswordForm(myState.selectedComunicator, comunicatorsCount > 1);
                    DialogResult res = cpf.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        // A confirmed dialog with empty text still counts as an attempt.
                        password = cpf.passwordText.Text;
                        if (password == null)
                        {
                            password = "";
                        }
                    }
                    else
                    {
                        password = null;
                    }
                    cpf.Dispose();
                    if (password != null)
                    {
                        signedIn = myState.selectedComunicator.Password.Equals(password);

                        if (signedIn)
                        {
                            myState.selectedComunicator.SignedIn = true;
                            myState.selectedComunicator.resetPasswordTries();
                        }
                        else
                        {
                            // Throws WrongPasswordException once the tries run out, leaving this
                            // loop for the handler below; otherwise the error is shown and the
                            // form reappears.
                            myState.selectedComunicator.addWrongPasswordTrial();
                            String title = Resources.wrongPasswordTrialTitle;
                            String message = Resources.passwordIncorrectError;
                            MessageDialog.showError(title, message);
                        }
                    }
                    else
                    {
                        result = new ShowComunicatorPanel();
                        signedIn = false;
                    }
                }
            }
            catch (gui.controller.WrongPasswordException wpe)
            {
                // The password has just been reset to RESET_PASSWORD, so storing here persists it.
                // With a single communicator the user lands on its setup form, otherwise on the
                // list.
                myState.store();
                String title = Resources.wrongPasswordTrialTitle;
                String message = Resources.wrongPasswordError;
                MessageDialog.showError(title, message);
                if (comunicatorsCount == 1)
                {
                    result = new EditComunicatorPanel(Constants.SETUP_FORM, myState.selectedComunicator);
                }
                else
                {
                    result = new ShowComunicatorPanel();
                }
            }

            // With no devices yet, the user is sent to create one. With devices, the bookmarks
            // panel is used only when bookmarks are enabled and at least one device is bookmarked;
            // otherwise the area list is shown.
            if (signedIn)
            {
                if (devicesCount == 0)
                {
                    result = new EditDevicePanel(isUnique);
                }
                else
                {
                    if (myState.SelectedComunicator.BookmarksEnabled && bookmarkedCount > 0)
                    {
                        result = new ShowBookmarksPanel(isUnique);
                    }
                    else
                    {
                        result = new ShowAreasPanel(isUnique);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Entry screen: the language panel while firstRun is set, which this method does not
        /// clear. Otherwise the selection is cleared and the panel depends on how many
        /// communicators exist.
        /// </summary>
        public static ApplicationPanel getComunicatorPanel()
        {
            State myState = State.getInstance();
            ApplicationPanel result = null;
            if (firstRun)
            {
                result = new LanguageApplicationPanel();
            }
            else
            {
                myState.selectedComunicator = null;
                myState.selectedArea = DeviceAreas.NO_AREA;
                myState.selectedDevice = null;

                int comunicatorsCount = myState.countComunicators();
                if (comunicatorsCount == 0)
                {
                    //não existem comunicadores na base de dados
                    //carrega painel de edição para criar um novo comunicador
                    result = new EditComunicatorPanel(Constants.NO_PARENT);
                }

                if (comunicatorsCount == 1)
                {
                    //existe apenas um comunicador:
                    myState.selectedComunicator = myState.comunicators.First();
                    // A single communicator is selected automatically, so its password prompt may
                    // run here.
                    result = getDevicePanel();
                }

                if (comunicatorsCount > 1)
                {
                    //existe mais de um comunicador:
                    result = new ShowComunicatorPanel();
                }
            }
            return result;
        }
        #endregion
        #region methods
        #endregion

    }
}
