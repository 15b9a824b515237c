/*
 * Shows one row per partition, each with a checkbox labelled with the 1-based partition number and
 * a text box holding its name. In edit mode every row appears, names are editable and the disabled
 * checkbox mirrors Configured, ticking itself whenever a name is non-empty. Otherwise only
 * configured partitions appear, names are read-only and the checkbox sets IsChecked. Rows write
 * changes straight into the Partialization objects they were given, which getPartializaions hands
 * back and setPartializations overwrites field by field.
 */
using System;
using System.Windows.Forms;

namespace CRS290NET.gui
{
    public class PartializationPanel : Control
    {
        /// <summary>
        /// Classe interna che rappresenta una singola riga con stato, numero e nome della partizione
        /// </summary>
        private class PartializationRow : Control
        {
            /// <summary>
            /// The row edits this object in place; it is never replaced, even by setPartialization.
            /// </summary>
            private Partialization part;
            private CustomCheckBox selectedCheckbox;
            private CustomTextBox partName;
            public CustomCheckBox SelectedCheckbox
            {
                get { return selectedCheckbox; }
                set { selectedCheckbox = value; }
            }
            public CustomTextBox PartName
            {
                get { return partName; }
                set { partName = value; }
            }

            private int index;
            bool edit;

            /// <summary>
            /// Costruisce la riga della partializzazione
            /// </summary>
            /// <param name="part">oggetto partizione</param>
            /// <param name="index">indice della partizione</param>
            /// <param name="edit">se true la riga è in modifica</param>
            public PartializationRow(Partialization part,int index, bool edit)
            {
                Dock = DockStyle.Top;
                this.part = part;
                this.index = index;
                this.edit= edit;
                
                selectedCheckbox = new CustomCheckBox();
                selectedCheckbox.Dock = DockStyle.Top;
                // Labelled with the 1-based number, e.g. index 0 shows "1".
                selectedCheckbox.Text = (index + 1).ToString();
                partName = new CustomTextBox();
                 partName.Dock = DockStyle.Top;
                partName.Text = part.Name;
                if (edit)
                {
                    selectedCheckbox.Checked = part.Configured;
                    selectedCheckbox.Enabled = false;
                    // Edit rows take tab positions 7, 9, 11 and so on, e.g. index 2 gets 11;
                    // selection rows use the index itself.
                    TabIndex = 7 + index*2;
                }
                else
                {
                    partName.Enabled = false;
                    selectedCheckbox.Checked = part.IsChecked;
                    TabIndex = index;
                }
                // Handlers are attached after the initial Text and Checked values are set, so
                // building the row does not write back into part.
                selectedCheckbox.CheckedChanged += new EventHandler(selectedCheckbox_CheckStateChanged);
                partName.TextChanged += new EventHandler(partName_TextChanged);
                Controls.Add(partName);
                Controls.Add(selectedCheckbox);
                // The row is exactly as tall as its two stacked controls.
                Height = selectedCheckbox.Height + partName.Height;
              
            }

            /// <summary>
            /// Forza a fuoco solo un controllo per evitare l'Invalid parameter
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            void PartializationRow_GotFocus(object sender, EventArgs e)
            {
                if (edit)
                {
                    partName.Focus();
                }
                else
                {
                    selectedCheckbox.Focus();
                }
            }


            void partName_TextChanged(object sender, EventArgs e)
            {
                // Any name change is stored at once. An empty name unchecks the box and a
                // non-empty one ticks it, which through the CheckedChanged handler updates
                // Configured in edit mode; e.g. clearing a name marks the partition as not
                // configured.
                part.Name = partName.Text;
                if (String.IsNullOrEmpty(partName.Text))
                {
                    selectedCheckbox.Checked = false;
                }
                else
                {
                    selectedCheckbox.Checked = true;
                }
            }
            void selectedCheckbox_CheckStateChanged(object sender, EventArgs e)
            {
                // The checkbox drives Configured in edit mode and IsChecked in selection mode.
                if (edit)
                {
                    part.Configured = selectedCheckbox.Checked;
                }
                else
                {
                    part.IsChecked = selectedCheckbox.Checked;
                }
            }
            public Partialization getPartialization()
            {
                return part;
            }

            /// <summary>
            /// Restituisce l'indice della partizione
            /// </summary>
            /// <returns>indice partizione</returns>
            public int getIndex()
            {
                return index;
            }

            /// <summary>
            /// Setta il nome e il valore di check
            /// </summary>
            /// <param name="partialization"></param>
            internal void setPartialization(Partialization partialization)
            {
                // Assigning the controls fires their handlers, so the values are copied into this
                // row's own part rather than replacing it; Checked is set after Text so that the
                // given flag overrides the tick derived from the name.
                partName.Text = partialization.Name;
                if (edit)
                {
                    SelectedCheckbox.Checked = partialization.Configured;
                }
                else
                {
                    SelectedCheckbox.Checked = partialization.IsChecked;
                }
            }

            
        }

        /// <summary>
        /// Holds a row for every partition, including rows that are never added to the panel.
        /// </summary>
        PartializationRow[] partializationsPanels = new PartializationRow[Constants.PARTIALIZATIONS];

        /// <summary>
        /// crea il pannello per le 9 righe di selezione partizioni
        /// </summary>
        /// <param name="parts"></param>
        public PartializationPanel(Partialization[] parts, bool edit)
        {
            Dock = DockStyle.Top;
            if (!edit)
            {
                // In selection mode the height starts at zero and grows only by the rows actually
                // shown.
                Height = 0;
            }
             // Rows are built from the last index down; with top docking each later-added row
             // lands above the earlier ones, so partition 1 ends up at the top.
             for (int i = Constants.PARTIALIZATIONS - 1; i >= 0; i--)
             {
                // parts must hold at least Constants.PARTIALIZATIONS entries.
                partializationsPanels[i] = new PartializationRow(parts[i], i, edit);
                if (!edit)
                {
                    if (parts[i].Configured)
                    {
                        this.Controls.Add(partializationsPanels[i]);
                        Height += partializationsPanels[i].Height;
                    }
                }
                else
                {
                    Height +=  partializationsPanels[i].Height;
                    this.Controls.Add(partializationsPanels[i]);
                }
            }
        }

        /// <summary>
        /// restituisce l'elenco delle Partizioni impostate
        /// </summary>
        /// <returns></returns>
        public Partialization[] getPartializaions()
        {
            Partialization[] result = new Partialization[Constants.PARTIALIZATIONS];

            for (int i = 0; i < Constants.PARTIALIZATIONS; i++)
            {
                // Returns every row's object in index order, hidden ones included; these are the
                // same objects passed to the constructor.
                result[i] = partializationsPanels[i].getPartialization();
            }
            return result;
        }
       

        /// <summary>
        /// trasferisce le impostazioni di abilitazione nelle varie righe 
        /// </summary>
        /// <param name="partialization"></param>
        public void setPartializations(Partialization[] partialization)
        {
            for (int i = Constants.PARTIALIZATIONS - 1; i >= 0; i--)
             {
                // partialization must hold at least Constants.PARTIALIZATIONS entries; hidden rows
                // are updated as well.
                partializationsPanels[i].setPartialization(partialization[i]);
            }
            
        }
    }
}
