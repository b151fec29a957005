/*
 * Wraps one Welrevex.Bridge instance held for the adapter's lifetime, so search, open, close,
 * interface setup, writes and reads all act on the same connection. Callers find devices with
 * Search, open one by name, register the two interfaces with SelectInterfaces, then send LLDP data
 * and read MEC responses by interface id. The decode methods turn raw pulse bytes from those reads
 * into coarse levels, a class number, a power byte or an adapter flag. Read and version methods
 * report success as a bool and leave their ref outputs unchanged on failure.
 */
using System;

namespace MAX5996
{
    class BridgeAdapter
    {
        /// <summary>
        /// Shared connection created in the constructor; every public method goes through it, so
        /// its communication status is the port state.
        /// </summary>
        Welrevex.Bridge bridge;

        /// <summary>
        /// Interface ids registered in SelectInterfaces and passed again to every write and read,
        /// so they must stay in step with that registration.
        /// </summary>
        const int LLDP_INTERFACE = 0;
        const int MEC_INTERFACE = 1;

        public BridgeAdapter()
        {
            bridge = new Welrevex.Bridge();
        }

        // Searches for available EVKit devices over USB. 
        // Adds them to the comboBox of available ports DropDownList.
        // Returns true if one or more evkit was found, false if no evkit was found
        public bool Search(WelrevexStyle.WelrevexComboBox DropDownList)
        {
            bool DevsFound = false;
            string[] devices;

            // clear the current selection from the Port dropdown list
            for (int i = DropDownList.Items.Count - 1; i > 0; i--)
            {
                // Counts down to index 1, so item 0 stays in the list while every later entry is
                // removed.
                DropDownList.Items.RemoveAt(i);
            }

            // Look for available ports
            devices = bridge.GetAvailableDevices();

            // Display ports in the port dropbox
            for (int i = 0; i < devices.Length; i++)
            {
                DropDownList.Items.Add(devices[i]);
            }

            // Report if one or more devies was found
            if (devices.Length > 0)
                DevsFound = true;

            // Return true if one or more evkit was found, false if no evkit was found
            return DevsFound;
        }

        public bool OpenPort(string portName)
        {
            bool Passed = false;

            try
            {
                // Any status other than SuccessfulResponse leaves Passed false, as does the caught
                // version mismatch; other exception types are not caught here.
                if (bridge.Open(portName) == Welrevex.Bridge.ResponseStatus.SuccessfulResponse)
                {
                    Passed = true;
                }
            }
            catch (Welrevex.Bridge.VersionMismatchException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Version Mismatch", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return Passed;
        }

        // If port state is not closed, close port
        public bool ClosePort()
        {
            bool Passed = true;

            // A port that is already closed counts as success without calling Close; otherwise the
            // status is read again so a close that did not take effect returns false.
            if (bridge.GetCommunicationStatus() != Welrevex.Bridge.CommunicationStatus.Closed)
            {
                bridge.Close();
                if (bridge.GetCommunicationStatus() != Welrevex.Bridge.CommunicationStatus.Closed)
                    return false;
            }

            return Passed;
        }

        public bool IsPortOpen()
        {
            // Any status other than Closed is reported as open.
            if (bridge.GetCommunicationStatus() == Welrevex.Bridge.CommunicationStatus.Closed)
                return false;

            return true;
        }

        /* Adds a set of pin from the EVKit that will be controlled from the GUI */
        public void SelectInterfaces()
        {
            Welrevex.Bridge.Pin[] pinsLLDP = { Welrevex.Bridge.Pin.P0_4 };
            Welrevex.Bridge.Pin[] pinsMEC = { Welrevex.Bridge.Pin.P0_7 };
            
            // Registers the ids later used by Send_LLDP and the MEC reads, each bound to a single
            // pin.
            bridge.AddInterface(Welrevex.Bridge.InterfaceType.PulseTrain, LLDP_INTERFACE, pinsLLDP);
            bridge.AddInterface(Welrevex.Bridge.InterfaceType.MEC, MEC_INTERFACE, pinsMEC);
        }

        public bool Send_LLDP(bool power_limit, byte value)
        {
            byte[] data_to_send = new byte[2];
            // Two-byte payload: byte 0 carries the caller's value and byte 1 is 1 when power_limit
            // is set, else 2.
            data_to_send[1] = (byte) ((power_limit)?1:2);
            data_to_send[0] = value;

            return (bridge.LLDPWrite(LLDP_INTERFACE, MEC_INTERFACE, 10, data_to_send) == Welrevex.Bridge.ResponseStatus.SuccessfulResponse);
        }

        public int decode_bit(byte pulse)
        {
            int value = 0;
            // Maps a pulse byte to a coarse level; bytes in the gaps (5 to 18, 31 to 40, 61 to 65)
            // fall through to -1. A byte of exactly 96 matches the 81 to 96 range first, so it
            // yields 90, not 100.
            if (pulse < 5)
            {
                value = 0;
            }
            else if ( (pulse > 18) && pulse <= 30)
            {
                value = 25;
            }
            else if ((pulse > 40) && (pulse <= 60))
            {
                value = 50;
            }
            else if ((pulse > 65) && (pulse <= 80))
            {
                value = 75;
            }
            else if ((pulse > 80) && (pulse <= 96))
            {
                value = 90;
            }
            else if (pulse >= 96)
            {
                value = 100;
            }
            else   
                value = -1;
                
            return value;
        }

        public int decode_class(byte[] class_bits)
        {
            int value = -1;

            // Needs at least three entries; the class depends only on the decoded levels of the
            // first three, e.g. 50, 75, 50 gives 7, and any unlisted combination keeps -1.
            if (decode_bit(class_bits[0]) == 25)
            {
                if ((decode_bit(class_bits[1]) == 25) && (decode_bit(class_bits[2]) == 25))
                {
                    value = 4;
                }
            }
            else if (decode_bit(class_bits[0]) == 50)
            {
                if (decode_bit(class_bits[1]) == 50)
                {
                    if (decode_bit(class_bits[2]) == 50)
                    {
                        value = 5;
                    }
                    else if (decode_bit(class_bits[2]) == 75)
                    {
                        value = 6;
                    }
                }
                else if (decode_bit(class_bits[1]) == 75)
                {
                    if (decode_bit(class_bits[2]) == 50)
                    {
                        value = 7;
                    }
                    else if (decode_bit(class_bits[2]) == 75)
                    {
                        value = 8;
                    }
                }
            }
            else if (decode_bit(class_bits[0]) == 100)
            {
                if ((decode_bit(class_bits[1]) == 100) && (decode_bit(class_bits[2]) == 100))
                {
                    // Three pulses all at level 100 yield class 0.
                    value = 0;
                }
            }
            return value;
        }

        public byte decode_power(byte[] power_bits)
        {
            byte result = 0;
            // Reverses the caller's array in place, so the last of eight pulses becomes bit 0;
            // e.g. levels 50,50,50,50,50,75,50,75 reverse to 75,50,75,... and give 0b101 = 5.
            Array.Reverse(power_bits);

            for (int i = 0; i < 8; i++)
            {
                byte pulse = power_bits[i];

                // Level 50 is a 0 bit and level 75 sets the bit; any other level rejects the whole
                // field and returns 0, which cannot be told apart from an all-zero field.
                if (decode_bit(pulse) != 50)
                {
                    if (decode_bit(pulse) == 75)
                    {
                        result |= (byte)(1 << i);
                    }
                    else
                        return 0; // wrong field;
                }
            }
            return result;
        }

        public bool WAD_Adapter(byte[] data)
        {
            bool adapter = false;

            // Needs at least 14 entries; true only when the first pulse decodes to 25 and the raw
            // bytes at indexes 1 to 13 are all zero.
            if (decode_bit(data[0]) == 25)
            {
                adapter = true;
                for (int i = 1; i < 14; i++)
                {
                    if (data[i] != 0)
                        adapter = false;
                }
            }
            return adapter;
        }

        // reads pulses coming from a Wireless AP (WAD) on MEC interface
        public bool Read_MEC(ref byte[] values)
        {
            bool success = false;
            Welrevex.Bridge.MECResponse response = bridge.MECRead(MEC_INTERFACE);

            // Only a successful reply of exactly 14 bytes replaces values, matching the length
            // WAD_Adapter reads.
            if (response.Data != null && response.Data.Length == 14 && response.Status == Welrevex.Bridge.ResponseStatus.SuccessfulResponse)
            {
                success = true;
                values = response.Data;
            }

            return success;
        }

        public bool Read_MEC_limit(ref bool state)
        {
            bool success = false;
            Welrevex.Bridge.MECResponse response = bridge.MECReadLimit(MEC_INTERFACE);
            
            if ( response.Data != null && response.Status == Welrevex.Bridge.ResponseStatus.SuccessfulResponse)
            {
                success = true;
                // Only the first byte is read: exactly 1 means true, any other value false.
                state = ((response.Data[0] == 1)?true:false);
            }

            return success;
        }

        public bool Read_MEC_Ack(ref bool state)
        {

            bool success = false;
            Welrevex.Bridge.MECResponse response = bridge.MECReadAck(MEC_INTERFACE);

            if (response.Data != null && response.Status == Welrevex.Bridge.ResponseStatus.SuccessfulResponse)
            {
                success = true;
                // Same rule as the limit read: first byte equal to 1 gives true.
                state = ((response.Data[0] == 1) ? true : false);
            }
            else
                success = false;

            return success;
        }

        public bool GetFWVersion(ref string version,ref int version_major, ref int version_minor)
        {
            bool success = false;
            Welrevex.Bridge.PlatformInfoResponse response = bridge.GetPlatformInfo();
            if (response.Status == Welrevex.Bridge.ResponseStatus.SuccessfulResponse)
            {
                success = true;

                // All three outputs come from the same Info object and are set only on a
                // successful response.
                version = response.Info.ToString();
                version_major = response.Info.VersionNumberMajor;
                version_minor = response.Info.VersionNumberMinor;
            }
            else
                success = false;

            return success;
        }
    }
}
