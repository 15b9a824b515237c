/*
 * Edits a single communicator. The panel shows its name, icon, GSM type, bookmarks, language,
 * phone number and password, plus credit-request settings for some types, and writes them back
 * into the shared State. Both constructors make the communicator being edited State's
 * SelectedComunicator, and fillData, isUpdated and the credit-SMS action all read it back from
 * there. init builds the fields and menu items and execute lays them out, then the constructor
 * bodies adjust the menus and use controls created in both. Saving runs confirm, validate, save,
 * navigate. Import reads a file and replaces this panel with a fresh one for the imported
 * communicator.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsCE.Forms;
using CRS290NET.gui.controller;

namespace CRS290NET.gui
{
	/// <summary>
	/// Classe per la gestione della creazione dei comunicatori e del loro editing
	/// Una volta tornati alla schermata di setup, è sufficiente inviare un messaggio
	/// di aggiornamento dello stato, la setup e la schermata dei comunicatori dovranno 
	/// aggiornarso di conseguenza.
	/// </summary>
    public class EditComunicatorPanel : ApplicationPanel
	{

		// variabile temporanea per l'aggiornamento dei dati,
		// serve per salvare un'impostazione prima di aggiornare la configurazione principale
	    private Comunicator tmpComunicator;

        /// <summary>
        /// Voce di menù per il salvataggio
        /// </summary>
        private MenuItem saveItem;

        /// <summary>
        /// Voce di menù per l'importazione
        /// </summary>
        private MenuItem importItem;

        /// <summary>
        /// Creazione della pagina per la creazione/update di un comunicatore.
        /// </summary>
        /// <param name="parentFormId">Il form chiamante, viene crocefissato con 
        /// zero se la funzione viene chiamata tramite un nuovo comunicatore</param>
        public EditComunicatorPanel(short parentFormId)
            : base(CRS290NET.Properties.Resources.confComForm, true, parentFormId)
        {
		    // New-communicator path: a placeholder EmptyComunicator becomes the selected one, so
		    // isUpdated and the credit action compare against it rather than against an existing
		    // entry. The lines below use iconButton, created in execute, and importItem, created
		    // in init, so both must exist before this body runs.
		    Updating = true;
            tmpComunicator = new EmptyComunicator();
		    State.getInstance().SelectedComunicator = tmpComunicator;
            
		    iconButton.Iw = tmpComunicator.Iw;
            // The credit menu item starts disabled because the placeholder has no phone number and
            // password. Typing a code later re-enables it through toggleCurrentCreditMenuItem once
            // a phone number is also present.
            currentCreditSettings.Enabled = false;
		    this.removeSetupItem();
            this.removeHelpItem();
            this.addMenuItem(importItem);
		    this.addHelpItem();
        }

        /// <summary>
        /// Creazione della pagina per la creazione/update di un comunicatore.
        /// </summary>
        /// <param name="parentFormId">Il form chiamante, viene crocefissato con 
        /// zero se la funzione viene chiamata tramite un nuovo comunicatore</param>
        /// <param name="comunicator">Il comunicatore selezionato</param>
        public EditComunicatorPanel(short parentFormId, Comunicator comunicator)
            : base(CRS290NET.Properties.Resources.confComForm, false, parentFormId)
        {
		    // Edit or import path: the given communicator becomes the selected one. fillData then
		    // copies its values into the fields and also makes it tmpComunicator.
		    Updating = true;
            State.getInstance().SelectedComunicator = comunicator;
            
		    this.removeSetupItem();
            this.fillData();

            // Only a communicator still of the empty type gets the Import item. A typed
            // communicator opened here cannot be replaced from a file through this panel.
            if (comunicator.getType() == ComunicatorTypes.COM_EMPTY)
            {
                this.removeHelpItem();
                this.addMenuItem(importItem);
                this.addHelpItem();
            }

            // Same rule as toggleCurrentCreditMenuItem, applied to the stored values rather than
            // the text boxes. For example, a stored phone number with an empty password leaves the
            // item disabled.
            if (string.IsNullOrEmpty(comunicator.Password)
                    || string.IsNullOrEmpty(comunicator.PhoneNumber))
                this.currentCreditSettings.Enabled = false;
            else
                this.currentCreditSettings.Enabled = true;

        }


        #region Creazione interfaccia

        /// <summary>
        /// combo box per la selezione del tipo di comunicatore
        /// </summary>
        private ComTypeCombo comTypeCombo;

		/// <summary>
		/// Interfaccia per inserimento del nome di un comunicatore
		/// </summary>
		private CustomTextBox nameText;
		
		/// <summary>
		/// interfaccia per inserimento attivazione dei bookmarks
		/// </summary>
		private CustomCheckBox bookmarkCheck;
		
		/// <summary>
		/// interfaccia per attivazione password
		/// </summary>
		private CustomCheckBox passwordCheck;
		
		/// <summary>
		/// interfaccia con combo box per il linguaggi
		/// </summary>
		private ComLanguageCombo languageCombo;

        /// <summary>
        /// interfaccia per l'inserimento dello numero di telefono
        /// </summary>
        private CustomTextBox phoneText;

        /// <summary>
        /// interfaccia per l'inserimento del codice
        /// </summary>
        private CustomTextBox codeText;

        /// <summary>
        /// interfaccia per l'inserimento della conferma del codice
        /// </summary>
        private CustomTextBox confirmCodeText;

		/// <summary>
		/// bottone per l'inserimento dell'immagine
		/// </summary>
		private IconButton iconButton;

        /// <summary>
        /// Voce di menù per le impostazioni di credito correnti
        /// </summary>
        private MenuItem currentCreditSettings;

        /// <summary>
        /// numero di telefono al quale inviare il messaggio che richiede il credito residuo
        /// </summary>
        private CustomTextBox creditPhoneNumber;
        
        /// <summary>
        /// Text of the credit request. It is filled from an operator preset or from the stored
        /// CreditRequestText, and save copies it only when a credit phone number is present.
        /// </summary>
        private CustomTextBox creditText;

        /// <summary>
        /// combobox per la selezione dell'operatore gsm
        /// </summary>
        private ComCreditPresetCombo operatorComboBox;

        /// <summary>
        /// combobox per la selezione del tipo di richiesta del credito
        /// </summary>
        private ComCreditTypeCombo creditTypeComboBox;

		/// <summary>
		/// Inizializzazione dei componenti grafici
		/// </summary>
        protected override void init()
        {
			// Creates every field and menu item. Tab order and adding to Controls happen later in
			// execute, so controls here only get Dock, text options and event handlers.
			this.Location = new System.Drawing.Point(0, 0);
			
			this.nameText = new CustomTextBox();
			this.nameText.AcceptsReturn = false;
			this.nameText.AcceptsTab = false;
			this.nameText.Dock = DockStyle.Top;			
			
			// Changing the type enables or disables the four credit controls through
			// comTypeCombo_SelectedIndexChanged.
			this.comTypeCombo = new ComTypeCombo();
            this.comTypeCombo.SelectedIndexChanged += new System.EventHandler(this.comTypeCombo_SelectedIndexChanged);

			this.bookmarkCheck = new CustomCheckBox();
			this.bookmarkCheck.Dock = DockStyle.Top;
			this.bookmarkCheck.Text = CRS290NET.Properties.Resources.enableBookmark;
			
			this.languageCombo = new ComLanguageCombo();

            this.phoneText = new CustomTextBox();
            this.phoneText.Dock = DockStyle.Top;
            this.phoneText.AcceptsReturn = false;
            this.phoneText.AcceptsTab = false;

            this.passwordCheck = new CustomCheckBox();
            this.passwordCheck.Dock = DockStyle.Top;
            this.passwordCheck.Text = CRS290NET.Properties.Resources.enablePassword;

            this.codeText = new CustomTextBox();
            this.codeText.Dock = DockStyle.Top;
            this.codeText.PasswordChar = '*';
            this.codeText.AcceptsReturn = false;
            this.codeText.AcceptsTab = false;
            // Only the code box triggers the credit-item check. Editing the phone number alone
            // does not re-evaluate the item until the code text changes again.
            this.codeText.TextChanged += new EventHandler(toggleCurrentCreditMenuItem);

            this.confirmCodeText = new CustomTextBox();
            this.confirmCodeText.Dock = DockStyle.Top;
            this.confirmCodeText.PasswordChar = '*';
            this.confirmCodeText.AcceptsReturn = false;
            this.confirmCodeText.AcceptsTab = false;

			this.saveItem = new MenuItem();
			this.saveItem.Text = CRS290NET.Properties.Resources.save;
            this.saveItem.Click += new EventHandler(this.saveItem_Select);

            this.importItem = new MenuItem();
            this.importItem.Text = CRS290NET.Properties.Resources.import;
            this.importItem.Click += new EventHandler(this.importItem_Select);

            // Sends a credit-request SMS for the selected communicator. The constructors and
            // toggleCurrentCreditMenuItem keep it enabled only when both a phone number and a code
            // are present.
            this.currentCreditSettings = new MenuItem();
            this.currentCreditSettings.Text = CRS290NET.Properties.Resources.currentCreditSettings;
            this.currentCreditSettings.Click += new EventHandler(currentCreditSettings_Select);

            this.creditPhoneNumber = new CustomTextBox();
            this.creditPhoneNumber.AcceptsReturn = false;
            this.creditPhoneNumber.AcceptsTab = false;
            this.creditPhoneNumber.Dock = DockStyle.Top;


            // Picking an operator fills the credit text, number and request type from presets; see
            // operatorComboBox_SelectedIndexChanged.
            this.operatorComboBox = new ComCreditPresetCombo();
            this.operatorComboBox.SelectedIndexChanged += new EventHandler(operatorComboBox_SelectedIndexChanged);

            
            this.creditTypeComboBox = new ComCreditTypeCombo();


            this.creditText = new CustomTextBox();
            this.creditText.AcceptsReturn = false;
            this.creditText.AcceptsTab = false;
            this.creditText.Dock = DockStyle.Top;
            
        }

        private void comTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Credit controls are editable only when the selected type string equals COM_1942 or
            // COM_1913. Any other type disables all four without clearing them, so save still
            // copies a credit phone number already present.
            if (comTypeCombo.SelectedItem as string == Constants.COM_1942
                    || comTypeCombo.SelectedItem as string == Constants.COM_1913)
            {
                operatorComboBox.Enabled = true;
                creditTypeComboBox.Enabled = true;
                creditPhoneNumber.Enabled = true;
                creditText.Enabled = true;
            }
            else
            {
                operatorComboBox.Enabled = false;
                creditTypeComboBox.Enabled = false;
                creditPhoneNumber.Enabled = false;
                creditText.Enabled = false;
            }
        }

        private void toggleCurrentCreditMenuItem(object sender, EventArgs e)
        {
            // Enabled only when both the code text and the phone text are non-empty. For example,
            // phone "123" with an empty code disables it.
            if (string.IsNullOrEmpty(this.codeText.Text) || string.IsNullOrEmpty(this.phoneText.Text))
                this.currentCreditSettings.Enabled = false;
            else
                this.currentCreditSettings.Enabled = true;
        }

        /// <summary>
        /// Imposta i campi necessari alla configurazione del credito
        /// sulla base dell'operatore selezionato
        /// </summary>
        void operatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These are independent ifs, so at most one matches. Indices 1 to 3 load the matching
            // preset text, phone number and request type, index 0 clears both texts and resets the
            // type to CALL, and any other index leaves the fields as they are. Which preset each
            // index means rests on the order of Constants.CREDIT_PRESETS, the list the combo was
            // filled from.
            if (operatorComboBox.SelectedIndex == 1)
            {
                creditText.Text = Constants.CREDIT_TIM_TEXT;
                creditPhoneNumber.Text = Constants.CREDIT_TIM_PHONENUMBER;
                this.creditTypeComboBox.CreditRequestType = Constants.CREDIT_TIM_TYPE;
            }
            if (operatorComboBox.SelectedIndex == 2)
            {
                creditText.Text = Constants.CREDIT_VODAFONE_TEXT;
                creditPhoneNumber.Text = Constants.CREDIT_VODAFONE_PHONENUMBER;
                this.creditTypeComboBox.CreditRequestType = Constants.CREDIT_VODAFONE_TYPE;
            }
            if (operatorComboBox.SelectedIndex == 3)
            {
                creditText.Text = Constants.CREDIT_WIND_TEXT;
                creditPhoneNumber.Text = Constants.CREDIT_WIND_PHONENUMBER;
                this.creditTypeComboBox.CreditRequestType = Constants.CREDIT_WIND_TYPE;
            }
            if (operatorComboBox.SelectedIndex == 0)
            {
                creditText.Text = "";
                creditPhoneNumber.Text = "";
                this.creditTypeComboBox.CreditRequestType = CreditRequestType.CALL;
            }
        }

		/// <summary>
		/// Esecuzione principale del codice del Panel
		/// </summary>
        protected override void execute()
        {
            // Save is added on every call. The credit menu item and credit fields are added only
            // when the condition below holds.
            this.addMenuItem(this.saveItem);

			Label labelName = new CustomLabel();
			labelName.Text = CRS290NET.Properties.Resources.name + Constants.SYMBOL_EDIT_LABEL;

			Label iconLabel = new CustomLabel();
			iconLabel.Text = CRS290NET.Properties.Resources.icon + Constants.SYMBOL_EDIT_LABEL;
			// The icon button keeps this panel so it can hand it to ImagesManagerPanel. updateIcon
			// and removeIcon then set its image.
			this.iconButton = new IconButton(this);
			
			Label typeLabel = new CustomLabel();
			typeLabel.Text = CRS290NET.Properties.Resources.gsmClass + Constants.SYMBOL_EDIT_LABEL;
			
			Label languageLabel = new CustomLabel();
            languageLabel.Text = CRS290NET.Properties.Resources.language + Constants.SYMBOL_EDIT_LABEL;
			languageLabel.Location = new System.Drawing.Point(0, comTypeCombo.Location.Y + comTypeCombo.Height);
			
            Label phoneLabel = new CustomLabel();
            phoneLabel.Text = CRS290NET.Properties.Resources.phoneNumber + Constants.SYMBOL_EDIT_LABEL;

            Label codeLabel = new CustomLabel();
            codeLabel.Text = CRS290NET.Properties.Resources.userCode + Constants.SYMBOL_EDIT_LABEL;

            Label confirmLabel = new CustomLabel();
            confirmLabel.Text = CRS290NET.Properties.Resources.userCodeConfirmation + Constants.SYMBOL_EDIT_LABEL;

            Label operatorLabel = new CustomLabel();
            operatorLabel.Text = CRS290NET.Properties.Resources.operatorCombo + Constants.SYMBOL_EDIT_LABEL;

            Label creditTypeLabel = new CustomLabel();
            creditTypeLabel.Text = CRS290NET.Properties.Resources.creditTypeCombo + Constants.SYMBOL_EDIT_LABEL;

            Label creditPhoneNumberLabel = new CustomLabel();
            creditPhoneNumberLabel.Text = CRS290NET.Properties.Resources.creditPhoneNumber + Constants.SYMBOL_EDIT_LABEL;

            Label creditTextLabel = new CustomLabel();
            creditTextLabel.Text = CRS290NET.Properties.Resources.creditText + Constants.SYMBOL_EDIT_LABEL;

            Label creditLabel = new CustomLabel();
            creditLabel.Text = CRS290NET.Properties.Resources.creditLeft + Constants.SYMBOL_EDIT_LABEL;

            // All four combos use the label font so they match the labels around them.
            this.languageCombo.Font = Constants.LABEL_FONT;
			this.comTypeCombo.Font = Constants.LABEL_FONT;
            this.operatorComboBox.Font = Constants.LABEL_FONT;
            this.creditTypeComboBox.Font = Constants.LABEL_FONT;

            // Reads the type combo's current index, which fillData changes only in the edit
            // constructor body. When the condition holds, the credit block takes tab indices 9 to
            // 12 at the bottom of the form.
            if (this.comTypeCombo.SelectedIndex == 3 || this.comTypeCombo.SelectedIndex == 0)
            {
                this.addMenuItem(currentCreditSettings);

                // With Top docking the control added last sits topmost, so fields are added from
                // the bottom of the form (credit text) up to the name box, each followed by its
                // label. Tab indices therefore run from 0 at the top downwards.
                creditText.TabIndex = 12;
                Controls.Add(creditText);
                Controls.Add(creditTextLabel);

                creditPhoneNumber.TabIndex = 11;
                Controls.Add(creditPhoneNumber);
                Controls.Add(creditPhoneNumberLabel);

                creditTypeComboBox.TabIndex = 10;
                Controls.Add(creditTypeComboBox);
                Controls.Add(creditTypeLabel);

                operatorComboBox.TabIndex = 9;
                Controls.Add(operatorComboBox);
                Controls.Add(operatorLabel);
                Controls.Add(creditLabel);
            }
            

            // Indices 8 down to 0 keep the same top-down numbering whether or not the credit block
            // was added.
            this.confirmCodeText.TabIndex = 8;
            Controls.Add(this.confirmCodeText);
            Controls.Add(confirmLabel);


            this.codeText.TabIndex = 7;
            Controls.Add(this.codeText);
            Controls.Add(codeLabel);

            
            this.passwordCheck.TabIndex = 6;
            Controls.Add(this.passwordCheck);

            
            this.phoneText.TabIndex = 5;
            Controls.Add(this.phoneText);
            Controls.Add(phoneLabel);


            this.languageCombo.TabIndex = 4;
            Controls.Add(this.languageCombo);
            Controls.Add(languageLabel);

            
            this.bookmarkCheck.TabIndex = 3;
            Controls.Add(this.bookmarkCheck);


            this.comTypeCombo.TabIndex = 2;
			Controls.Add(comTypeCombo);
			Controls.Add(typeLabel);


            this.iconButton.TabIndex = 1;
			Controls.Add(this.iconButton);
			Controls.Add(iconLabel);


            this.nameText.TabIndex = 0;
			Controls.Add(this.nameText);
			Controls.Add(labelName);
			
			//calcolo altezza per il calcolo delle coordinate del modal dialog
            this.Height = labelName.Height + this.nameText.Height +
					iconLabel.Height + this.iconButton.Height +
					typeLabel.Height + this.comTypeCombo.Height +
					this.bookmarkCheck.Height +
					languageLabel.Height + this.languageCombo.Height +
					phoneLabel.Height + this.phoneText.Height +
					this.passwordCheck.Height +
					codeLabel.Height + this.codeText.Height +
					confirmLabel.Height + this.confirmCodeText.Height +
                    this.creditText.Height + creditTextLabel.Height +
                    this.creditPhoneNumber.Height + creditPhoneNumberLabel.Height + 
                    this.creditTypeComboBox.Height + creditTypeLabel.Height + 
                    this.operatorComboBox.Height + operatorLabel.Height +
                    creditLabel.Height;

            // Nothing happens when Ip is null. Otherwise the input panel is first disabled and its
            // EnabledChanged event is then routed to ipEnabledChanged, which resizes this panel.
            if (GSMCRSMainForm.Ip != null)
            {
                // Disabling before subscribing keeps this change from reaching ipEnabledChanged,
                // so the height just computed is not reduced by an IpHeight stored earlier.
                GSMCRSMainForm.Ip.Enabled = false;
                GSMCRSMainForm.Ip.EnabledChanged += new EventHandler(this.ipEnabledChanged);
            }
        }
        #endregion


        public override short getId()
        {
            // Identifier of this panel. back_Click also passes it to SetupPanel as the caller id.
            return Constants.EDIT_COMUNICATOR_FORM;
        }

        private void fillData()
        {
            // Reloads tmpComunicator from State, so the object save later edits is the one just
            // selected.
            tmpComunicator = State.getInstance().SelectedComunicator;

            this.nameText.Text = tmpComunicator.Name;
            this.iconButton.Iw = tmpComunicator.Iw;
            this.phoneText.Text = tmpComunicator.PhoneNumber;
            this.codeText.Text = tmpComunicator.Password;

            // A typed communicator has its type shown and the combo locked. An empty one leaves
            // the combo at its default and editable, so the type can be chosen only while the
            // communicator is still empty.
            if (tmpComunicator.getType() != ComunicatorTypes.COM_EMPTY)
            {
                this.comTypeCombo.ComunicatorType = tmpComunicator.getType();
                this.comTypeCombo.Enabled = false;
            }

            this.languageCombo.ComunicatorLanguage = tmpComunicator.Language;

            this.bookmarkCheck.Checked = tmpComunicator.BookmarksEnabled;
            this.passwordCheck.Checked = tmpComunicator.HasPassword;

            // Credit fields are copied only when the communicator reports a credit configuration.
            // Otherwise they keep the values set in init and by the combo constructors.
            if (tmpComunicator.isCreditConfigured())
            {
                this.creditPhoneNumber.Text = tmpComunicator.CreditRequestPhoneNumber;
                this.operatorComboBox.CreditPreset = tmpComunicator.CreditRequestPreset;
                this.creditTypeComboBox.CreditRequestType = tmpComunicator.CreditRequestType;
                this.creditText.Text = tmpComunicator.CreditRequestText;
            }
        }

        /// <summary>
        /// Importazione della configurazione di un comunicatore da file
        /// </summary>
        private void importItem_Select(object sender, EventArgs e)
        {
            FileListDialog fld = new FileListDialog();
            fld.Filter = Constants.FILE_CONFIGURATION_EXTENSION;

            DialogResult dr = fld.ShowDialog();

            // The dialog is disposed on both branches. A result other than OK disposes it and does
            // nothing else.
            if (dr == DialogResult.OK)
            {
                string file = fld.FileName;
                // The name is read before the dialog is disposed.
                fld.Dispose();

                // A null or empty file name is ignored without any message.
                if (file != null && file.Length > 0)
                {
                    string c = CRS290NET.Properties.Resources.confirmationTitle;
                    string d = CRS290NET.Properties.Resources.confirmImportComConf;

                    if (MessageDialog.showConfirmation(c, d))
                    {
                        try
                        {
                            // On success this panel is replaced by a new edit panel for the
                            // imported communicator, with the same parent id.
                            Comunicator comunicator = Utilities.importPlant(file);
                            GSMCRSMainForm.setMainPanel(new EditComunicatorPanel(ParentId, comunicator));
                        }
                        catch (ImportException ie)
                        {
                            // A failed import shows its message and leaves this panel as it was.
                            // Only ImportException is caught here; other exceptions leave this
                            // method.
                            c = CRS290NET.Properties.Resources.configurationError;
                            d = ie.Message;
                            MessageDialog.showError(c, d);
                        }
                    }
                }
            }
            else
            {
                fld.Dispose();
            }
        }
        
		/// <summary>
		/// Salvataggio delle informazioni del comunicatore
		/// </summary>
		private void saveItem_Select(object sender, EventArgs e) 
		{
			// Confirm first, then validate, then save, and navigate away only when save returns
			// true. A refusal or a failure at any step keeps the panel open with its data.
			string c = CRS290NET.Properties.Resources.confirmationTitle;
			string d = CRS290NET.Properties.Resources.confirmationComConfText;
			
			if (MessageDialog.showConfirmation(c, d))
            {
                if (this.validate())
                {
                    bool b = this.save();
                    if (b)
                    {
                        // hasParent picks the destination. With a parent, a setup panel opens with
                        // NO_PARENT; otherwise the panel returned by State.getComunicatorPanel is
                        // shown.
                        if (this.hasParent())
                            GSMCRSMainForm.setMainPanel(new SetupPanel(Constants.NO_PARENT));
                        else
                            GSMCRSMainForm.setMainPanel(State.getComunicatorPanel());
                    } 
                }
            }
		}

        private void currentCreditSettings_Select(object sender, EventArgs e)
        {
            // Works on the stored selected communicator, not on the text boxes, so unsaved edits
            // to the phone number or code do not reach the SMS.
            State s = State.getInstance();
            Device d = s.SelectedDevice;


            // Commands are looked up for the communicator's type with the IT language and the SIM
            // area. ElementAt throws if fewer than three commands come back.
            Command c = CommandStorage.getCommands(s.SelectedComunicator.getType(),
                                               ComunicatorLanguages.IT,
                                               DeviceAreas.SIM).ElementAt(2); //questa riga è per il comando di richiesta del credito

            // composeSMS builds the message body from the communicator and command, and sendSMS
            // sends it through the same communicator.
            string body = Utilities.composeSMS(s.SelectedComunicator, c);
            Utilities.sendSMS(s.SelectedComunicator, body);
        }

        #region Temporaneo

        /// <summary>
		/// Evento per allargamento/restringimento dello schermo in base alla presenza di IP
		/// </summary>
		public void ipEnabledChanged(object sender, EventArgs e)
        {
			// Layout is suspended so the height change is applied in one pass. Example: with an
			// input panel 80 high, a 600-high panel grows to 680 when it is enabled and returns to
			// 600 when it is disabled.
			SuspendLayout();
			
			if (GSMCRSMainForm.Ip.Enabled)
            {
                // The height is recorded only when the input panel is enabled, so a later disable
                // subtracts whatever value was stored last.
                GSMCRSMainForm.IpHeight = GSMCRSMainForm.Ip.Bounds.Height;
				this.Height+=GSMCRSMainForm.IpHeight;				
			}
			else
            {
				this.Height-=GSMCRSMainForm.IpHeight;
			}
			
			ResumeLayout();	
		}

        protected override void OnParentChanged(EventArgs e)
        {
            // The base helper receives ipEnabledChanged again each time the parent changes.
            base.OnParentChanged(e);
            listenToInputPanelWhileShown(new EventHandler(ipEnabledChanged));
        }
		
		#endregion
		
		#region Gestione bottone back
        protected override void back_Click(object sender, EventArgs e)
        {
            // If nothing changed, it returns to setup at once. If data changed, it asks for
            // confirmation first, and a refusal keeps the panel. In both cases SetupPanel receives
            // this panel's id as its caller.
            if (this.isUpdated())
            {
                string pTitle = CRS290NET.Properties.Resources.confirmationTitle;
                string pMessage = CRS290NET.Properties.Resources.abortConfComText;

                if (MessageDialog.showConfirmation(pTitle, pMessage))
                    GSMCRSMainForm.setMainPanel(new SetupPanel(Constants.EDIT_COMUNICATOR_FORM));
            }
            else
            {
                GSMCRSMainForm.setMainPanel(new SetupPanel(Constants.EDIT_COMUNICATOR_FORM));
            }
        }
		#endregion

        #region Temporaneo

        public override void updateIcon(ImageWrapper iw)
        {
            // Setting Iw also replaces the button's Image and ImageDown with those of the given
            // wrapper.
            this.iconButton.Iw = iw;
        }

        public override void removeIcon(ImageWrapper iw)
        {
            // The argument is ignored; the icon always returns to the default communicator image.
            this.iconButton.Iw = Utilities.getImageWrapper(Constants.DEFAULT_COMUNICATOR_IMAGE);
        }

        #endregion

		#region Validazioni
		
		/// <summary>
		/// Validazione dei dati inseriti.
		/// </summary>
		private bool validate() 
		{
            // Checks run in order: name, type, phone number, then password with its confirmation.
            // The first that fails throws, so only its message is shown and the later checks are
            // skipped.
            bool ret = false;
			try 
			{
				//validazione
                ValidatorInputData.validateName(this.nameText.Text);
				// validateType receives the combo's index, not the mapped ComunicatorTypes value.
				ValidatorInputData.validateType(this.comTypeCombo.SelectedIndex);
                ValidatorInputData.validatePhoneNumber(this.phoneText.Text);
				ValidatorInputData.validatePassword(this.codeText.Text, this.confirmCodeText.Text);
				ret = true;
			}
			catch (ValidatorException e) 
			{
				MessageDialog.showError(CRS290NET.Properties.Resources.configurationError, e.Message);
				ret = false;
			}
			
			return ret;
		}

        private bool save()
        {
            bool ret = false;

            try
            {
                // An empty-type placeholder is swapped for a new instance of the type chosen in
                // the combo. A typed communicator is updated in place, so the selected object
                // itself is modified by the assignments below.
                if (this.tmpComunicator.getType() == ComunicatorTypes.COM_EMPTY)
                    this.tmpComunicator = Comunicator.getComunicator(this.comTypeCombo.ComunicatorType);

                //assegnazione dei valori inseriti.
                tmpComunicator.Name = this.nameText.Text;
                tmpComunicator.BookmarksEnabled = this.bookmarkCheck.Checked;
                tmpComunicator.Language = this.languageCombo.ComunicatorLanguage;
                tmpComunicator.PhoneNumber = this.phoneText.Text;
                tmpComunicator.HasPassword = this.passwordCheck.Checked;
                tmpComunicator.Password = this.codeText.Text;
                // Reads iconButton.Iw.Id, so Iw must have been set; both constructors set it.
                tmpComunicator.ImageId = this.iconButton.Iw.Id;

                // Credit settings are copied only when a credit phone number was entered. With it
                // empty, the communicator keeps its previous credit values.
                if (!string.IsNullOrEmpty(creditPhoneNumber.Text))
                {
                    tmpComunicator.CreditRequestPhoneNumber = this.creditPhoneNumber.Text;
                    tmpComunicator.CreditRequestPreset = this.operatorComboBox.CreditPreset;
                    tmpComunicator.CreditRequestType = this.creditTypeComboBox.CreditRequestType;
                    tmpComunicator.CreditRequestText = this.creditText.Text;
                }
                
                //recupero dell'istanza di stato
                State s = State.getInstance();

                //inserimento o update del comunicatore all'interno dello state
                s.addComunicator(tmpComunicator);

                //salvataggio del documento di configurazione del sistema
                s.save();

                // The info message appears only after the State update and save both finish
                // without throwing.
                MessageDialog.showInfo(CRS290NET.Properties.Resources.savedCom, CRS290NET.Properties.Resources.savedMessageCom);

                ret = true;
            }
            catch (ApplicationException e)
            {
                // An ApplicationException from creating the type, updating State or saving is
                // shown and reported as false, which keeps the panel open.
                MessageDialog.showError(CRS290NET.Properties.Resources.configurationError, e.Message);
                ret = false;
            }

            return ret;
        }

        private bool isUpdated()
        {
            // Reloads tmpComunicator from State, so for a new communicator the comparison is
            // against the empty placeholder.
            this.tmpComunicator = State.getInstance().SelectedComunicator;

            bool ret = false;

            // Any single difference makes the result true, and once it is true the remaining
            // comparisons are skipped by short-circuit evaluation. String Equals here is an
            // ordinal, case-sensitive comparison.
            ret = ret || !this.nameText.Text.Equals(this.tmpComunicator.Name);
            ret = ret || !(this.comTypeCombo.ComunicatorType == this.tmpComunicator.getType());
            ret = ret || !(this.bookmarkCheck.Checked == this.tmpComunicator.BookmarksEnabled);
            ret = ret || !(this.languageCombo.ComunicatorLanguage == this.tmpComunicator.Language);
            ret = ret || !this.phoneText.Text.Equals(this.tmpComunicator.PhoneNumber);
            ret = ret || !this.codeText.Text.Equals(this.tmpComunicator.Password);
            ret = ret || !(this.passwordCheck.Checked == this.tmpComunicator.HasPassword);
            ret = ret || !(this.iconButton.Iw.Id == this.tmpComunicator.ImageId);

            // Credit values are compared for every type, even when the credit controls are
            // disabled or were not added.
            ret = ret || (this.tmpComunicator.CreditRequestPhoneNumber != this.creditPhoneNumber.Text);
            ret = ret || !(this.tmpComunicator.CreditRequestPreset == this.operatorComboBox.CreditPreset);
            ret = ret || !(this.tmpComunicator.CreditRequestType == this.creditTypeComboBox.CreditRequestType);
            ret = ret || (this.tmpComunicator.CreditRequestText != this.creditText.Text);
            
            return ret;
        }


        #endregion

        /// <summary>
        /// overriding della proprietà isGridApplPanel, per la gestione del
        /// posizionamento del menu principale
        /// </summary>
        public override bool IsGridPanel
        {
            get
            {
                return false;
            }
        }

        #region Gestione componenti grafici

        /// <summary>
        /// Classe per il controllo del pulsante di configurazione dell'icona
        /// </summary>
        public class IconButton : CustomImageButton
        {
            /// <summary>
            /// Current image wrapper; null until Iw is first set.
            /// </summary>
            private ImageWrapper iw;
            private EditComunicatorPanel panel;
            /// <summary>
            /// Padding in pixels, computed once from the button's width at construction.
            /// </summary>
            private int padding;

            /// <summary>
            /// costruttore
            /// </summary>
            /// <param name="panel">La pagina che crea l'oggetto</param>
            public IconButton(EditComunicatorPanel panel) : base("  " + CRS290NET.Properties.Resources.edit)
            {
                this.iw = null;

                this.panel = panel;
                this.Dock = DockStyle.Top;
                // The button height follows the height of the ico18 resource image.
                this.Height = CRS290NET.Properties.Resources.ico18.Height;
                this.LabelPosition = CustomImageButton.LabelPositionType.RIGHT;
                // The padding below uses the width at construction time. A width of 240 gives
                // (int)(240*0.05) = 12 pixels on each side.
                this.TextLabelAlignemnt = System.Drawing.ContentAlignment.TopLeft;

                
                //Padding in percentuale sulle larghezza, oltre al padding specifico dello user control
                // si aggiungono dei padding al componente stesso

                this.padding = (int)(this.Width*0.05);
                
                //padding custom
                this.setPadding(padding, padding, padding, padding);
            }

            public ImageWrapper Iw
            {
                get{return this.iw;}
                set
                {
                    // The value must not be null, since its Image and RolloverImage are read at
                    // once to become Image and ImageDown.
                    this.iw = value;
                    this.Image = this.iw.Image;
                    this.ImageDown = this.iw.RolloverImage;
                }
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);

                // Enter runs the same action as execute, after the base key handling.
                if (e.KeyCode == Keys.Enter)
                    this.execute();
            }

            /// <summary>
            /// Replaces the main panel with ImagesManagerPanel, handing it the owning edit panel.
            /// </summary>
            public override void execute()
            {
                //create the edit image menu...
                GSMCRSMainForm.setMainPanel(new ImagesManagerPanel(this.panel));
            }

        }


        /// <summary>
        /// Classe per la gestione dell'operatore per la richiesta del credito
        /// </summary>
        public class ComCreditPresetCombo : ComboBox
        {

            /// <summary>
            /// Creazione combo box con gli operatori predefiniti
            /// </summary>
            public ComCreditPresetCombo()
            {
                // Item i shows the translated Constants.CREDIT_PRESETS[i], while CreditPreset maps
                // index i through Comunicator.CREDIT_PRESETS[i], so both arrays must list presets
                // in the same order. Selecting index 0 gives the getter a valid index from the
                // start; this happens before the panel subscribes to SelectedIndexChanged.
                foreach (string s in Constants.CREDIT_PRESETS)
                {
                    this.Items.Add(Utilities.getTranslation(s));
                }

                this.Dock = DockStyle.Top;
                this.SelectedIndex = 0;
            }

            protected override void OnGotFocus(EventArgs e)
            {
                this.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
                base.OnGotFocus(e);
            }

            protected override void OnLostFocus(EventArgs e)
            {
                this.BackColor = Constants.FIELD_BACKGROUND;
                base.OnLostFocus(e);
            }

            /// <summary>
            /// proprietà per il controllo dell'operatore selezionato
            /// </summary>
            public CreditPreset CreditPreset
            {
                get
                {
                    // Throws if SelectedIndex is -1 or beyond the end of
                    // Comunicator.CREDIT_PRESETS.
                    return (CreditPreset)Comunicator.CREDIT_PRESETS[this.SelectedIndex];
                }
                set
                {
                    // Every entry is scanned. With no match the selection stays as it was, and
                    // with duplicates the last matching index wins; a value equal to
                    // CREDIT_PRESETS[2] selects item 2.
                    short cpValue = (short)value;
                    for (int i = 0; i < Comunicator.CREDIT_PRESETS.Length; i++)
                    {
                        if (cpValue == Comunicator.CREDIT_PRESETS[i])
                            this.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Classe per la gestione del tipo di richiesta del credito
        /// </summary>
        public class ComCreditTypeCombo : ComboBox
        {

            /// <summary>
            /// Creazione combo box con i tipi di richiesta del credito
            /// </summary>
            public ComCreditTypeCombo()
            {
                // Items come from Constants.CREDIT_REQUEST_TYPES and values from
                // Comunicator.CREDIT_TYPES, matched by index, so both must be in the same order.
                foreach (string s in Constants.CREDIT_REQUEST_TYPES)
                {
                    this.Items.Add(Utilities.getTranslation(s));
                }

                this.Dock = DockStyle.Top;
                this.SelectedIndex = 0;
            }

            protected override void OnGotFocus(EventArgs e)
            {
                this.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
                base.OnGotFocus(e);
            }

            protected override void OnLostFocus(EventArgs e)
            {
                this.BackColor = Constants.FIELD_BACKGROUND;
                base.OnLostFocus(e);
            }

            /// <summary>
            /// proprietà per il controllo del tipo di richiesta del credito
            /// </summary>
            public CreditRequestType CreditRequestType
            {
                get
                {
                    // Throws if SelectedIndex is -1 or beyond the end of Comunicator.CREDIT_TYPES.
                    return (CreditRequestType)Comunicator.CREDIT_TYPES[this.SelectedIndex];
                }
                set
                {
                    // Same lookup as CreditPreset: no match keeps the selection, and a duplicate
                    // match selects the last index.
                    short cpValue = (short)value;
                    for (int i = 0; i < Comunicator.CREDIT_TYPES.Length; i++)
                    {
                        if (cpValue == Comunicator.CREDIT_TYPES[i])
                            this.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Classe per la gestione del tipo di gsm class
        /// </summary>
        public class ComTypeCombo : ComboBox
        {

            /// <summary>
            /// Creazione combo box con i tipi di comunicatore
            /// </summary>
            public ComTypeCombo()
            {
                // Type names are added untranslated, unlike the other combos. Index i maps to
                // Comunicator.TYPES[i], which the getter and setter rely on.
                foreach (string s in Constants.TYPES_CONSTANTS)
                {
                    this.Items.Add(s);
                }

                this.Dock = DockStyle.Top;
                this.SelectedIndex = 0;
            }

            protected override void OnGotFocus(EventArgs e)
            {
                this.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
                base.OnGotFocus(e);
            }

            protected override void OnLostFocus(EventArgs e)
            {
                this.BackColor = Constants.FIELD_BACKGROUND;
                base.OnLostFocus(e);
            }

            /// <summary>
            /// proprietà per il controllo del tipo gsm del comunicatore
            /// </summary>
            public ComunicatorTypes ComunicatorType
            {
                get
                {
                    // Throws if SelectedIndex is -1 or beyond the end of Comunicator.TYPES.
                    return (ComunicatorTypes)Comunicator.TYPES[this.SelectedIndex];
                }
                set
                {
                    // fillData uses this setter to show the stored type. An unmatched value keeps
                    // the previous selection.
                    short gpValue = (short)value;
                    for (int i = 0; i < Comunicator.TYPES.Length; i++)
                    {
                        if (gpValue == Comunicator.TYPES[i])
                            this.SelectedIndex = i;
                    }
                }
            }
        }


        /// <summary>
        /// Classe per la gestione del linguaggio del comunicatore
        /// </summary>
        public class ComLanguageCombo : ComboBox
        {

            /// <summary>
            /// Creazione combo box con le lingue disponibili
            /// </summary>
            public ComLanguageCombo()
            {
                // Translated language names; index i maps to Comunicator.LANGUAGES[i], so both
                // lists must share their order.
                foreach (string s in Constants.LANGUAGES_CONSTANTS)
                {
                    this.Items.Add(Utilities.getTranslation(s));
                }
                this.Dock = DockStyle.Top;
                this.SelectedIndex = 0;
            }

            protected override void OnGotFocus(EventArgs e)
            {
                // Here the base handler runs before the colour change, the reverse of the other
                // three combos.
                base.OnGotFocus(e);
                this.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
            }

            protected override void OnLostFocus(EventArgs e)
            {
                base.OnLostFocus(e);
                this.BackColor = Constants.FIELD_BACKGROUND;
            }

            /// <summary>
            /// proprietà per il controllo della lingua del comunicatore
            /// </summary>
            public ComunicatorLanguages ComunicatorLanguage
            {
                get
                {
                    return (ComunicatorLanguages)Comunicator.LANGUAGES[this.SelectedIndex];
                }
                set
                {
                    short langValue = (short)value;
                    // No match keeps the previous language selected; a duplicate match selects the
                    // last index.
                    for (int i = 0; i < Comunicator.LANGUAGES.Length; i++)
                    {
                        if (langValue == Comunicator.LANGUAGES[i])
                            this.SelectedIndex = i;
                    }
                }
            }
        }
        #endregion
    }

}
