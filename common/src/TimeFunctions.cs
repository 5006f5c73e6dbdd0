using System;
using System.Collections;
using System.Globalization;
using com.zentevik.velvatix.eap.eapstructs;

namespace com.zentevik.velvatix.eap.EAPCommon
{
    /// <summary>
    /// Time texts. A slot is written as "HH:mm ~ HH:mm" (begin ~ end).
    /// </summary>
    public class TimeFunctions
    {
        private static readonly TimeFunctions instance = new TimeFunctions();

        public static TimeFunctions getInstance()
        {
            return instance;
        }

        public string getFormattedDateTime(DateTime time)
        {
            return time.ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "HHmm" to today at that time: "0630" gives 06:30.
        /// </summary>
        public DateTime getTimeFrom24hString(string time)
        {
            return DateTime.Today.AddHours(int.Parse(time.Substring(0, 2))).AddMinutes(int.Parse(time.Substring(2, 2)));
        }

        public string getHour12HF(DateTime time)
        {
            return time.ToString("hh", CultureInfo.InvariantCulture);
        }

        public string getAMPMFromDateTime(DateTime time)
        {
            return time.Hour < 12 ? "AM" : "PM";
        }
    }

    /// <summary>
    /// Reads the "begin ~ end" slot texts that EmbedDBIO.FetchSlotsBySchedule gives.
    /// </summary>
    public class SlotFunctions
    {
        private static readonly SlotFunctions instance = new SlotFunctions();

        public static SlotFunctions getInstance()
        {
            return instance;
        }

        /// <summary>
        /// Index 0 is the begin, 1 the end, as today's date at that time.
        /// </summary>
        public DateTime getSlotTime(string slot, int index)
        {
            string part = slot.Split('~')[index].Trim();
            return DateTime.Today.Add(TimeSpan.ParseExact(part, "hh\\:mm", CultureInfo.InvariantCulture));
        }

        public string getSlotTime24h(string slot, int index)
        {
            return getSlotTime(slot, index).ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        public string getSlotTimeRange(string slot, string hourFormat)
        {
            return hourFormat == "12hour" ? getSlotTimeRange12h(slot) : getSlotTimeRange24h(slot);
        }

        public string getSlotTimeRange24h(string slot)
        {
            return getSlotTime24h(slot, (int)SlotType.Beginning) + " - " + getSlotTime24h(slot, (int)SlotType.Ending);
        }

        public string getSlotTimeRange12h(string slot)
        {
            return getSlotTime(slot, (int)SlotType.Beginning).ToString("hh:mm tt", CultureInfo.InvariantCulture) + " - "
                + getSlotTime(slot, (int)SlotType.Ending).ToString("hh:mm tt", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The slot texts of the table in begin order.
        /// </summary>
        public ArrayList getSlotsSorted(Hashtable slots)
        {
            ArrayList sorted = new ArrayList(slots.Values);
            sorted.Sort(new SlotBeginComparer());
            return sorted;
        }

        /// <summary>
        /// The key of the slot text in the table, or 0 when it is not there.
        /// </summary>
        public int getSlotId(string slotText, Hashtable slots)
        {
            foreach (DictionaryEntry entry in slots)
            {
                if (entry.Value.ToString() == slotText)
                    return Convert.ToInt32(entry.Key);
            }
            return 0;
        }

        private class SlotBeginComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                return SlotFunctions.getInstance().getSlotTime(x.ToString(), (int)SlotType.Beginning)
                    .CompareTo(SlotFunctions.getInstance().getSlotTime(y.ToString(), (int)SlotType.Beginning));
            }
        }
    }
}
