/*
 * Base class for every screen panel shown in the main form. Each constructor sets the shared look
 * and builds the menu, then calls the subclass's init and execute hooks, and only then appends the
 * setup and help entries. The menu returned by getMenuPanel has two top items: a "menu" submenu
 * that panels fill through addMenuItem and removeMenuItem, and a back or exit item chosen by
 * hasExitCommand. The nested SetupItem, HelpItem and ExitItem open the setup panel, show help for
 * the owning panel's id, or confirm quitting. Parent id, parent panel and the updating flag are
 * plain state that subclasses and callers read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CRS290NET.gui
{
    public abstract class ApplicationPanel : Panel
    {   
        private System.ComponentModel.IContainer components;
        private string title;
        private short parentPanelId;
        private bool hasExitCommand;
        private bool autoScrollEnabled;
        private bool updating = false;
        private ApplicationPanel parentPanel;
        private MainMenu mainMenu;
        private MenuItem menuItem;
        private MenuItem helpItem;
        private MenuItem setupItem;

        /// <summary>
        /// Both hooks are called from inside the base constructor, so the subclass constructor body
        /// has not run yet; anything they need must come from field initializers or static state.
        /// </summary>
        protected abstract void init();
        protected abstract void execute();
        public abstract short getId();
        public abstract bool IsGridPanel
        {
            get;
        }

        /// <summary>
        /// Order matters: initMenuItem runs before init so addMenuItem works inside the hooks, and
        /// getId is called before init, so it must not depend on subclass constructor work. The
        /// cursor shows wait until the last step.
        /// </summary>
        public ApplicationPanel(string title, bool hasExitCommand, ApplicationPanel parentPanel)
        {         
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                this.Title = title;            
                this.parentPanel = parentPanel;
                // Only the parent's id is copied into ParentId; later changes to the parent object
                // do not update it.
                this.parentPanelId = parentPanel.getId();
                this.BackColor = Constants.BACKGROUD_COLOR_FORM;
                this.hasExitCommand = hasExitCommand;
                components = new System.ComponentModel.Container();
                this.Dock = DockStyle.Top;
                mainMenu = new MainMenu();
                initMenuItem();
                helpItem = new HelpItem(this.getId());
                setupItem = new SetupItem(this.getId());
                this.init();
                MenuItem exitItem;
                if(!hasExitCommand)
                {
                    exitItem = new MenuItem();
                    exitItem.Text = Properties.Resources.back;
                    exitItem.Click += new EventHandler(back_Click);
                }
                else
                {
                    // ExitItem reads Updating when it is chosen, so a subclass that sets Updating
                    // after this constructor still gets the abort prompt.
                    exitItem = new ExitItem(this);
                    
                }               
                // Items that init and execute add come before setup and help in the submenu,
                // because those two are appended only after execute returns.
                this.execute();               
                this.addMenuItem(setupItem);
                this.addMenuItem(helpItem);
                // Top-level order is fixed: the submenu first, then the back or exit item.
                mainMenu.MenuItems.Add(menuItem);
                mainMenu.MenuItems.Add(exitItem);
                Cursor.Current = Cursors.Default;           

        }
        /// <summary>
        /// Same build sequence as the constructor above, but the parent is given only as an id, so
        /// ParentPanel stays null unless set later.
        /// </summary>
        public ApplicationPanel(string title, bool hasExitCommand,short parentPanelId)
        {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                this.Enabled = true;
                this.Title = title;
                this.parentPanelId = parentPanelId;
                this.BackColor = Constants.BACKGROUD_COLOR_FORM;
                this.hasExitCommand = hasExitCommand;
                components = new System.ComponentModel.Container();
                this.Dock = DockStyle.Top;
                mainMenu = new MainMenu();
                initMenuItem();
                helpItem = new HelpItem(this.getId());
                setupItem = new SetupItem(this.getId());
                this.init();
                MenuItem exitItem;
                if (!hasExitCommand)
                {
                    exitItem = new MenuItem();
                    exitItem.Text = Properties.Resources.back;
                    exitItem.Click += new EventHandler(back_Click);
                }
                else
                {
                    exitItem = new ExitItem(this);
                }               
                this.execute();               
                this.addMenuItem(setupItem);
                this.addMenuItem(helpItem);
                mainMenu.MenuItems.Add(menuItem);
                mainMenu.MenuItems.Add(exitItem);
                Cursor.Current = Cursors.Default;      
        }

        /// <summary>
        /// No title is set here, so Title stays null unless the subclass assigns it.
        /// </summary>
        public ApplicationPanel(bool hasExitCommand,short parentPanelId)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();          
            this.parentPanelId = parentPanelId;
            this.BackColor = Constants.BACKGROUD_COLOR_FORM;
            this.hasExitCommand = hasExitCommand;
            components = new System.ComponentModel.Container();
            this.Dock = DockStyle.Top;
            mainMenu = new MainMenu();
            initMenuItem();
            helpItem = new HelpItem(this.getId());
            setupItem = new SetupItem(this.getId());
            this.init();
            MenuItem exitItem;
            if (!hasExitCommand)
            {
                exitItem = new MenuItem();
                exitItem.Text = Properties.Resources.back;
                exitItem.Click += new EventHandler(back_Click);
            }
            else
            {
                exitItem = new ExitItem(this);                
            }            
            this.execute();                    
            this.addMenuItem(setupItem);
            this.addMenuItem(helpItem);
            mainMenu.MenuItems.Add(menuItem);
            mainMenu.MenuItems.Add(exitItem);
            Cursor.Current = Cursors.Default;
            
        }       
        protected void executeImport()
        { 
        }
        public MainMenu getMenuPanel()
        {
            return mainMenu;
        }
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        public bool Updating
        {
            get
            {
                return updating;
            }
            set
            {
                updating = value;
            }
        }
        /// <summary>
        /// Lets handler listen to the input panel only while this panel is shown, so a panel that
        /// is left is not kept alive by it, and one shown again listens again.
        /// </summary>
        protected void listenToInputPanelWhileShown(EventHandler handler)
        {
            if (GSMCRSMainForm.Ip != null)
            {
                // Unsubscribing first means repeated calls never stack the same handler twice;
                // when the panel has no Parent the handler is simply left detached.
                GSMCRSMainForm.Ip.EnabledChanged -= handler;
                if (Parent != null)
                    GSMCRSMainForm.Ip.EnabledChanged += handler;
            }
        }
        public virtual void updateIcon(ImageWrapper iw)
        {
            //implemente in sub-classes if necessary
        }
        public virtual void removeIcon(ImageWrapper iw)
        {
            //implemente in sub-classes if necessary
        }
        /// <summary>
        /// True unless ParentId equals Constants.NO_PARENT, whichever constructor set it.
        /// </summary>
        public bool hasParent()
        {
            return ParentId == Constants.NO_PARENT ? false : true;
        }
        public short ParentId
        {
            get
            {
                return parentPanelId;
            }
            set
            {
                parentPanelId = value;
            }
        }
        public ApplicationPanel ParentPanel
        {
            get
            {
                return parentPanel;
            }
            set
            {
                parentPanel = value;
            }
        }
        public bool HasExitCommand
        {
            get
            {
                return hasExitCommand;
            }
        }      
        /// <summary>
        /// Appends to the end of the submenu, so the order of calls is the order shown.
        /// </summary>
        public void addMenuItem(MenuItem item)
        {
            menuItem.MenuItems.Add(item);
        }
        /// <summary>
        /// Re-adds the same help instance created in the constructor; removeHelpItem followed by
        /// addHelpItem moves it to the end.
        /// </summary>
        public void addHelpItem()
        {
            this.addMenuItem(helpItem);
        }
        public void addSetupItem()
        {
            this.addMenuItem(setupItem);
        }       

        /// <summary>
        /// Null and items not in the menu are ignored, so items that were never created or added
        /// can be passed without a check (Mono throws on removing an absent item).
        /// </summary>
        public void removeMenuItem(MenuItem item)
        {
            if (item != null && menuItem.MenuItems.Contains(item))
            {
                menuItem.MenuItems.Remove(item);
            }
        }
        public void removeSetupItem()
        {
            removeMenuItem(setupItem);
        }
        public void removeHelpItem()
        {
            removeMenuItem(helpItem);
        }
        private void initMenuItem()
        {
            menuItem = new MenuItem();
            menuItem.Text = Properties.Resources.menu;
        }
        /// <summary>
        /// Does nothing here; for a panel built without an exit command, the back item has an
        /// effect only if the subclass overrides this.
        /// </summary>
        protected virtual void back_Click(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Plain auto-properties with no logic in this class; grid-style panels may override them.
        /// </summary>
        public virtual int Colls
        {
            get;
            set;
        }
        public virtual int Rows
        {
            get;
            set;
        }
        public virtual Control PrevUpFocusedControl
        {
            get;
            set;
        }

        public virtual Control PrevDownFocusedControl
        {
            get;
            set;
        }
        public bool AutoScrollEnabled
        {
            get
            {
                return autoScrollEnabled;
            }
            set
            {
                autoScrollEnabled = value;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();                                   
                }
            }      
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the id of the panel that built it; a click replaces the main panel with a new
        /// SetupPanel whose parent id is that id.
        /// </summary>
        public class SetupItem : MenuItem
        {
            private short panelId;
            public SetupItem(short panelId)
            {
                this.panelId = panelId;
                this.Text = Properties.Resources.setup;
                this.Click += new EventHandler(setupEvent);
            }

            private void setupEvent(object sender, EventArgs e)
            {
                GSMCRSMainForm.setMainPanel(new SetupPanel(panelId));
            }
        }

        public class HelpItem : MenuItem
        {
            private short panelId;
            public HelpItem(short panelId)
            {
                this.panelId = panelId;
                this.Text = Properties.Resources.help;
                this.Click += new EventHandler(helpEvent);
             
            }

            /// <summary>
            /// The help form is modal and is disposed as soon as it closes, so each click builds a
            /// new one for the stored panel id.
            /// </summary>
            private void helpEvent(object sender, EventArgs e)
            {
                HelpForm helpForm = new HelpForm(this.panelId);
                helpForm.ShowDialog();                
                helpForm.Dispose();
            }
        }

        /// <summary>
        /// Asks for confirmation before quitting; the text depends on whether the panel is updating
        /// when the item is chosen.
        /// </summary>
        public class ExitItem : MenuItem
        {
            private ApplicationPanel panel;
            public ExitItem(ApplicationPanel panel)
            {
                this.panel = panel;
                this.Text = Properties.Resources.exit;
                this.Click += new EventHandler(exitEvent);
            }
            private void exitEvent(object sender, EventArgs e)           
            {                
                String title = Properties.Resources.confirmationTitle;
                String text = "";
                if (panel.Updating)
                {
                    text = Properties.Resources.abortConfComText;
                }
                else
                {
                    text = Properties.Resources.exitText;
                }               
                // On Yes it plays the stop sound and exits the application; on any other answer
                // nothing changes.
                if (MessageDialog.showConfirmation(title, text))
                {
                    Utilities.playStop();
                    Application.Exit();
                }
            }
        }
    }   
}
