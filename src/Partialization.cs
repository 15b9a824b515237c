/*
 * Holds one partialization slot: a display name plus checked and configured flags, all plain
 * settable values. The two-argument constructor sets the name and the checked state and leaves
 * Configured false.
 */
namespace CRS290NET
{
    public class Partialization
    {
        private string name = "";
        private bool isChecked;
        private bool configured;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
            }
        }
        public bool Configured
        {
            get
            {
                return configured;
            }
            set
            {
                configured = value;
            }
        }

        /// <summary>
        /// Keeps the empty name and false flags; Device fills its default array with instances made
        /// this way.
        /// </summary>
        public Partialization() { }

        public Partialization(string name, bool isChecked)
        {
            this.name = name;
            IsChecked = isChecked;
        }
    }
}
