/*
 * Models one configured communicator: its name, phone number, password, image, credit-request
 * settings and the devices it controls, grouped by area. Subclasses supply per-type limits through
 * getMaxDevices, suggestDeviceCode, containsInteger and getType, and the capacity, bookmark and
 * ordering logic here is built on those answers. Devices are ordered by a short Position:
 * addDevice assigns the current maximum plus one, and the bookmark move methods swap it between
 * neighbours. Password failures are counted in PasswordTries; running out resets the password and
 * throws WrongPasswordException for the caller to handle.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CRS290NET.gui.controller;

namespace CRS290NET
{
    /// <summary>
    /// Lets XmlSerializer read and write a Comunicator-typed value as any of these five concrete
    /// subclasses, since the abstract base itself cannot be instantiated.
    /// </summary>
    [XmlInclude(typeof(EmptyComunicator)), XmlInclude(typeof(Comunicator1941TP)), XmlInclude(typeof(Comunicator1942)), XmlInclude(typeof(Comunicator1913)), XmlInclude(typeof(Comunicator1941RF))]
    public abstract class Comunicator : IComparable
    {
        /// <summary>
        /// Password assigned by resetPasswords once the wrong attempts run out.
        /// </summary>
        public const String RESET_PASSWORD = "0000";

        public static int[] TYPES = new int[]{0,  1,  2,  3};
        public static int[] LANGUAGES = new int[] { 0, 1, 5 };
        public static int[] CREDIT_TYPES = new int[] { 0, 1 };
        public static int[] CREDIT_PRESETS = new int[] { 0, 1, 2, 3 };


        private short imageId = Constants.DEFAULT_COMUNICATOR_IMAGE;
        private String name = "";
        private String phoneNumber = "";
        private String password = "";

        /// <summary>
        /// Not persisted; the initializer restores the full limit whenever an instance is
        /// constructed, including by the serializer through the parameterless constructor.
        /// </summary>
        [XmlIgnore]
        private short passwordTries = Constants.PASSWORD_LIMIT;

        private bool bookmarksEnabled;
        private ComunicatorLanguages language;
        private short position;
        private List<Device> devices;

        /// <summary>
        /// A sign-in lasts only for the lifetime of the object; a freshly constructed or
        /// deserialized instance starts signed out.
        /// </summary>
        [XmlIgnore]
        private bool signedIn;
        /// <summary>
        /// Decides whether the password prompt in State.getDevicePanel applies at all,
        /// independently of what Password holds.
        /// </summary>
        private bool hasPassword;

        private CreditRequestType creditRequestType;
        private String creditRequestPhoneNumber;
        private String creditRequestText;
        private CreditPreset creditRequestPreset;

        /// <summary>
        /// Cached image for ImageId, built lazily by the Iw getter and dropped whenever ImageId
        /// changes.
        /// </summary>
        [XmlIgnore]
        private ImageWrapper iw;


        public Comunicator()
        {
            this.devices = new List<Device>();
            this.ImageId = Constants.DEFAULT_COMUNICATOR_IMAGE;
        }

        /// <summary>
        /// getMaxDevices gives the capacity of an area, and 0 leaves canAddDevice false for it;
        /// suggestDeviceCode gives a default code for a new device in that area.
        /// </summary>
        public abstract ComunicatorTypes getType();
        public abstract int getMaxDevices(DeviceAreas area);
        public abstract String suggestDeviceCode(DeviceAreas area);
        public abstract bool containsInteger(DeviceAreas area);

        public String Name
        {
            get { return name; }
            set { this.name = value; }
        }

        public bool BookmarksEnabled
        {
            get { return bookmarksEnabled; }
            set { this.bookmarksEnabled = value; }
        }

        public String PhoneNumber
        {
            get { return phoneNumber; }
            set { this.phoneNumber = value; }
        }

        public String Password
        {
            get { return password; }
            set 
            { 
                // Every assignment, including the one made by resetPasswords, refills the attempt
                // counter to the full limit.
                this.password = value;
                this.resetPasswordTries();
            }
        }

        public ComunicatorLanguages Language
        {
            get { return language; }
            set { this.language = value; }
        }

        public short Position
        {
            get { return position; }
            set { this.position = value; }
        }

        public short ImageId
        {
            get { return imageId; }
            // Clears the cached wrapper so the next Iw read loads the image for the new id.
            set { this.imageId = value; this.iw = null; }
        }

        public List<Device> Devices
        {
            get { return devices; }
            set { this.devices = value; }
        }
        [XmlIgnore]
        public bool SignedIn
        {
            get { return signedIn; }
            set { this.signedIn = value; }
        }
        [XmlIgnore]
        public short PasswordTries
        {
            get { return passwordTries; }
            set { this.passwordTries = value; }
        }

        public void resetPasswordTries()
        {
            this.PasswordTries = Constants.PASSWORD_LIMIT;
        }

        /// <summary>
        /// Counts one failed attempt, never taking the counter below zero. At zero the password
        /// becomes RESET_PASSWORD, whose setter refills PasswordTries, and then
        /// WrongPasswordException is thrown. Example: with 1 try left, a wrong entry drops it to 0,
        /// resets the password, throws, and leaves the counter back at PASSWORD_LIMIT.
        /// </summary>
        public void addWrongPasswordTrial()
        {
            if (PasswordTries > 0)
            {
                PasswordTries--;
            }
            if (PasswordTries == 0)
            {
                resetPasswords();
                throw new WrongPasswordException();
            }
        }

        private void resetPasswords()
        {
            this.Password = RESET_PASSWORD;
        }

        public bool HasPassword
        {
            get { return hasPassword; }
            set { this.hasPassword = value; }
        }

        public CreditRequestType CreditRequestType
        {
            get { return creditRequestType; }
            set { this.creditRequestType = value; }
        }

        public String CreditRequestPhoneNumber
        {
            get { return creditRequestPhoneNumber; }
            set { this.creditRequestPhoneNumber = value; }
        }

        public String CreditRequestText
        {
            get { return creditRequestText; }
            set { this.creditRequestText = value; }
        }

        public CreditPreset CreditRequestPreset
        {
            get { return creditRequestPreset; }
            set { this.creditRequestPreset = value; }
        }

        /// <summary>
        /// True only for the COM_1913 and COM_1942 types, and only when a credit request phone
        /// number is set; the other credit settings are not consulted.
        /// </summary>
        public bool isCreditConfigured()
        {         
            return (getType() == ComunicatorTypes.COM_1913 || getType() == ComunicatorTypes.COM_1942) &&
                !String.IsNullOrEmpty(creditRequestPhoneNumber);
        }

        [XmlIgnore]
        public ImageWrapper Iw
        {
            get
            {
                if (iw == null)
                    iw = Utilities.getImageWrapper(ImageId);
                return iw;
            }
            set { iw = value; }
        }

        /// <summary>
        /// Returns a new list, so callers may change it without touching Devices. With bookmarks
        /// disabled it is empty whatever each device's Bookmarked flag says. Otherwise it is
        /// ordered by DevicePositionComparer, and the move methods below navigate that order.
        /// </summary>
        public List<Device> getBookmarkedDevices()
        {
            List<Device> bookmarked = new List<Device>();
            if (this.BookmarksEnabled)
            {
     
                
                foreach (Device d in devices)
                {
                    if (d.Bookmarked)
                    {
                        bookmarked.Add(d);
                    }
                }
            }
            bookmarked.Sort(new DevicePositionComparer());
            return bookmarked;
        }

        /// <summary>
        /// New list of the devices in one area, ordered by DeviceNameComparer; it is empty when the
        /// area has none.
        /// </summary>
        public List<Device> getDevicesByArea(DeviceAreas area)
        {
            List<Device> result = new List<Device>();
            foreach (Device d in devices)
            {
                if (d.Area == area)
                {
                    result.Add(d);
                }
            }

            result.Sort(new DeviceNameComparer());
            return result;
        }

        /// <summary>
        /// Orders communicators by Position so that List.Sort in State arranges them. A null or
        /// non-Comunicator argument yields 0, because the cast or the property read throws and the
        /// exception is swallowed.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            int result = 0;
            try
            {
                Comunicator ou = (Comunicator)obj;
                if (Position > ou.Position)
                {
                    result = 1;
                }
                if (Position < ou.Position)
                {
                    result = -1;
                }
            }
            catch (Exception)
            {

            }
            return result;
        }

        public int countDevicesByArea(DeviceAreas area)
        {
            return getDevicesByArea(area).Count;
        }

        public int countDevices()
        {
            return Devices.Count;
        }

        public int countBookmarkedDevices()
        {
            return getBookmarkedDevices().Count;
        }

        /// <summary>
        /// Capacity left in an area. Example: a Comunicator1941RF allows 2 LIGHTS devices, so with
        /// one already present this returns 2 - 1 = 1. If an area holds more devices than its
        /// limit, the result is negative, which canAddDevice still treats as full.
        /// </summary>
        public int countAvailableDevicesByArea(DeviceAreas area)
        {
            return getMaxDevices(area) - countDevicesByArea(area);
        }

        /// <summary>
        /// Factory for the four concrete types. Any other value, COM_EMPTY included, returns null,
        /// so callers must check the result.
        /// </summary>
        public static Comunicator getComunicator(ComunicatorTypes type)
        {
            Comunicator evol = null;
            if (type == ComunicatorTypes.COM_1942)
            {
                evol = new Comunicator1942();
            }
            if (type == ComunicatorTypes.COM_01941_RF)
            {
                evol = new Comunicator1941RF();
            }
            if (type == ComunicatorTypes.COM_01941_TP)
            {
                evol = new Comunicator1941TP();
            }
            if (type == ComunicatorTypes.COM_1913)
            {
                evol = new Comunicator1913();
            }
            return evol;

        }

        public bool canAddDevice(Device device)
        {
            return countAvailableDevicesByArea(device.Area) > 0;
        }
        public bool canAddDevice(DeviceAreas area)
        {
            return countAvailableDevicesByArea(area) > 0;
        }
        /// <summary>
        /// True if at least one of LIGHTS, CONFORT, SCENARI or SAI has room; other areas such as
        /// SAI_PARTIALIZED are not consulted here or in getAvailableAreas.
        /// </summary>
        public bool canAddDevice()
        {
            return canAddDevice(DeviceAreas.LIGHTS) || canAddDevice(DeviceAreas.CONFORT) ||
                canAddDevice(DeviceAreas.SCENARI) || canAddDevice(DeviceAreas.SAI);
        }

        /// <summary>
        /// Lists the areas with room left, in the fixed order LIGHTS, CONFORT, SCENARI, SAI; the
        /// list is empty when all four are full.
        /// </summary>
        public List<DeviceAreas> getAvailableAreas()
        {
            List<DeviceAreas> result = new List<DeviceAreas>();
            if (canAddDevice(DeviceAreas.LIGHTS))
            {
                result.Add(DeviceAreas.LIGHTS);
            }
            if (canAddDevice(DeviceAreas.CONFORT))
            {
                result.Add(DeviceAreas.CONFORT);
            }
            if (canAddDevice(DeviceAreas.SCENARI))
            {
                result.Add(DeviceAreas.SCENARI);
            }
            if (canAddDevice(DeviceAreas.SAI))
            {
                result.Add(DeviceAreas.SAI);
            }
            return result;
        }

        /// <summary>
        /// Adds a device unless an equal one is already present or its area is full, and returns
        /// whether it was added. The new device takes the next Position after the highest in use:
        /// with positions 1 and 3 present it gets 4, and the first device of an empty list gets 1.
        /// </summary>
        public bool addDevice(Device device)
        {
            bool alreadyIn = hasDevice(device);
            bool added = false;
            if (!alreadyIn)
            {
                added = canAddDevice(device);
                if (added)
                {
                    short position = this.getMaxPosition();
                    device.Position = (short)(position + 1);
                    Devices.Add(device);
                }
            }
            return added;
        }

        /// <summary>
        /// Removes the first matching entry; a device that is not present is ignored.
        /// </summary>
        public void removeDevice(Device device)
        {
            if (devices.Contains(device))
            {
                devices.Remove(device);
            }
        }

        /// <summary>
        /// Exchanges the Position values of the two devices without reordering Devices; the new
        /// order shows only when a list is sorted by position again.
        /// </summary>
        public void moveUpBookmarked(Device device, Device prev)
        {
            short pos = prev.Position;
            prev.Position = device.Position;
            device.Position = pos;
        }

        /// <summary>
        /// Highest device Position, or 0 when there are no devices or no position is above 0.
        /// </summary>
        public short getMaxPosition() 
        {
            short result = 0;
            foreach (Device d in devices)
            {
                if (d.Position > result)
                {
                    result = d.Position;
                }
            }
            return result; 
        }

        /// <summary>
        /// Membership test by Equals, used by addDevice to reject duplicates.
        /// </summary>
        public bool hasDevice(Device device) 
        {
            bool result = false;
            foreach (Device d in devices)
            {
                if (d.Equals(device))
                {
                    result = true;
                    break;
                }
            }
            return result; 
        }

        public void moveDownBookmarked(Device device, Device next)
        {
            short pos = next.Position;
            next.Position = device.Position;
            device.Position = pos;
        }

        /// <summary>
        /// True when the device is bookmarked and not first in the bookmark order; a device outside
        /// that list, or bookmarks being disabled, gives false.
        /// </summary>
        public bool canMoveUpBookmarked(Device device)
        {
            bool result = false;
            List<Device> bookmarked = getBookmarkedDevices();
            if (bookmarked.Contains(device))
            {
                int index = bookmarked.IndexOf(device);
                result = index > 0;
            }
            return result;
        }

        /// <summary>
        /// True when the device is bookmarked and not last in the bookmark order.
        /// </summary>
        public bool canMoveDownBookmarked(Device device)
        {
            bool result = false;
            List<Device> bookmarked = getBookmarkedDevices();
            if (bookmarked.Contains(device))
            {
                int index = bookmarked.IndexOf(device);
                result = index < (bookmarked.Count - 1);
            }
            return result;
        }

        /// <summary>
        /// Swaps the device's Position with its predecessor in the bookmark order; a first or
        /// non-bookmarked device is left unchanged.
        /// </summary>
        public void moveUpBookmarked(Device device)
        {
            List<Device> bookmarked = getBookmarkedDevices();
            if (bookmarked.Contains(device))
            {
                int index = bookmarked.IndexOf(device);
                if (index > 0)
                {
                    moveUpBookmarked(device, bookmarked[index - 1]);
                }
            }
        }


        /// <summary>
        /// Swaps the device's Position with its successor in the bookmark order; a last or
        /// non-bookmarked device is left unchanged.
        /// </summary>
        public void moveDownBookmarked(Device device)
        {
            List<Device> bookmarked = getBookmarkedDevices();
            if (bookmarked.Contains(device))
            {
                int index = bookmarked.IndexOf(device);
                if (index < (bookmarked.Count - 1))
                {
                    moveDownBookmarked(device, bookmarked[index + 1]);
                }
            }
        }

        /// <summary>
        /// Removes every use of image id: the communicator's own image goes back to
        /// DEFAULT_COMUNICATOR_IMAGE and each matching device's to DEFAULT_DEVICE_IMAGE. All
        /// devices are checked, not just the first match. The return value tells State.resetImage
        /// whether anything changed and needs storing.
        /// </summary>
        public bool resetImage(short id)
        {
            bool result = false;
            if (this.ImageId == id)
            {
                result = true;
                this.ImageId = Constants.DEFAULT_COMUNICATOR_IMAGE;
            }
            foreach (Device d in this.devices)
            {
                if (d.ImageId == id)
                {
                    result = true;
                    d.ImageId = Constants.DEFAULT_DEVICE_IMAGE;
                }
            }
            return result;
        }
    }
}
