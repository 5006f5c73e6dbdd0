/*
 * Wraps one embedded Firebird database file behind a single, lazily created instance. getInstance
 * opens the connection once, and every query and stored-procedure call after it reuses the same
 * conn field. Read methods run fixed SQL text through FireBirdHelper, map rows by column index
 * into EAPTag, EAPMedia, hashtables or strings, and turn the stored tag and media type strings
 * into enum values. Write methods forward their arguments to named stored procedures. Except for
 * getInstance, each public method catches exceptions from its database work, logs them through
 * Logger, and reports failure as false, -1, 0 or an empty or partly filled result instead of
 * throwing, so callers must check what comes back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;

using FirebirdSql.Data.FirebirdClient;

using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.media;

namespace com.zentevik.velvatix.eap.db.io
{
    /// <summary>
    /// Data-access object whose only instance comes from getInstance, since the constructor is
    /// private.
    /// </summary>
    public class EmbedDBIO
    {
        /// <summary>
        /// Set and opened only in getInstance, then passed to every FireBirdHelper call in this
        /// class.
        /// </summary>
        protected FbConnection conn;
        /// <summary>
        /// Formats slot begin and end DateTimes into the display strings returned by
        /// FetchSlotsBySchedule and FetchSlotByTime.
        /// </summary>
        private TimeFunctions _TimeFx = TimeFunctions.getInstance();

        /// <summary>
        /// Cached instance, marked volatile so a value written by one thread is read fresh by
        /// others. It is reset to null when the database file is missing or the connection fails to
        /// open, so a later getInstance call repeats the whole attempt.
        /// </summary>
        private static volatile EmbedDBIO inst = null;

        #region Construct_Extract

        /// <summary>
        /// Private so instances can only be obtained through getInstance.
        /// </summary>
        private EmbedDBIO()
        {
        }

        /// <summary>
        /// Returns the shared instance, creating it and opening the embedded connection on first
        /// use. A missing database file throws FileNotFoundException. A file that exists but fails
        /// to open is logged, and the method returns null. In both cases inst is cleared, so the
        /// next call starts over.
        /// </summary>
        public static EmbedDBIO getInstance()
        {
            if (EmbedDBIO.inst == null)
            {
                // inst is assigned before the connection exists because the steps below set conn
                // on it, and the failure paths clear it again.
                inst = new EmbedDBIO();
                // The database file name is fixed and is looked up in the program-data folder
                // supplied by EAPString.
                string dataPath = Path.Combine(EAPString.getInstance().GetProgramDataPath(), "SNEAKERNETDB.FDB");
                Logger.Instance.Log("Opening DB: " + dataPath);
                if (!File.Exists(dataPath))
                {
                    // Reset like a failed open below, so the next call looks for the file again.
                    inst = null;
                    throw new System.IO.FileNotFoundException("DB File Not Found: " + dataPath);
                }

                // Builds a connection string for Firebird's embedded server type, in which the
                // client library opens the database file in-process rather than connecting to a
                // separate server.
                FbConnectionStringBuilder cs = new FbConnectionStringBuilder();
                cs.Database = dataPath;
                cs.UserID = "SYSDBA";
                cs.Password = "masterkey";
                cs.ServerType = FbServerType.Embedded;

                EmbedDBIO.inst.conn = new FbConnection(cs.ToString());
                try
                {
                    // If Open throws, inst is cleared and the error is logged, so the return below
                    // yields null rather than an instance holding an unopened connection.
                    EmbedDBIO.inst.conn.Open();
                }
                catch (Exception e)
                {
                    inst = null;
                    Logger.Instance.Log(e);
                }
            }
            // Null here means the open failed during this call; calling again retries.
            return EmbedDBIO.inst;
        }

        #endregion

        #region Select Queries

        /// <summary>
        /// Fetch methods read this result by index: 0 tagID, 1 tagName, 2 tagType, 3 mediaID, 4
        /// sourceType, 5 title, 6 source. The inner joins drop media with no tag and tags with no
        /// media, and a media item linked to two tags comes back as two rows. Rows are sorted
        /// case-insensitively by tag name, then by title.
        /// </summary>
        protected static String SQL_FetchAllMedia = 
            "SELECT " +
            " t.tagID " +
            " ,t.tagName " +
            " ,t.tagType " +
            " ,m.mediaID " +
            " ,m.sourceType " +
            " ,m.title " +
            " ,m.source " +
            " FROM Tag t" +
            " INNER JOIN TagMedia tm ON t.tagID = tm.tagID " +
            " INNER JOIN Media m ON m.mediaId = tm.mediaID " + 
            " ORDER BY upper(t.tagName), upper(m.title)";

        protected static String SQL_FetchAllMediaByTagID =
            "SELECT " +
            " t.tagID " +
            " ,t.tagName " +
            " ,t.tagType " +
            " ,m.mediaID " +
            " ,m.sourceType " +
            " ,m.title " +
            " ,m.source " +
            " FROM Tag t" +
            " INNER JOIN TagMedia tm ON t.tagID = tm.tagID " +
            " INNER JOIN Media m ON m.mediaId = tm.mediaID " +
            " WHERE t.tagID = @intTagID " +
            " ORDER BY  upper(m.title)";

        /// <summary>
        /// Same column layout, limited to one mediaID. One row is returned for each tag linked to
        /// that media, in case-insensitive tag-name order.
        /// </summary>
        protected static String SQL_FetchMediaByMediaID =
                "SELECT " +
                " t.tagID " +
                " ,t.tagName " +
                " ,t.tagType " +
                " ,m.mediaID " +
                " ,m.sourceType " +
                " ,m.title " +
                " ,m.source " +
                " FROM Tag t" +
                " INNER JOIN TagMedia tm ON t.tagID = tm.tagID " +
                " INNER JOIN Media m ON m.mediaId = tm.mediaID" + 
                " WHERE m.mediaID = @mediaID" +
                " ORDER BY upper(t.tagName), upper(m.title)";

        protected static String SQL_FetchMediaByMediaIDRange =
                "SELECT " +
                " t.tagID " +
                " ,t.tagName " +
                " ,t.tagType " +
                " ,m.mediaID " +
                " ,m.sourceType " +
                " ,m.title " +
                " ,m.source " +
                " ,sm.orderPosition " +
                " FROM Tag t" +
                " INNER JOIN TagMedia tm ON t.tagID = tm.tagID " +
                " INNER JOIN Media m ON m.mediaId = tm.mediaID " +
                " INNER JOIN SlotMedia sm ON sm.mediaID = m.mediaId " +
                " WHERE m.mediaID IN (@mediaIDs) AND sm.SlotId = @SlotID " +
                " ORDER BY sm.orderPosition";

        /// <summary>
        /// Looks up mediaID by an exact match on the stored source value.
        /// </summary>
        protected static String SQL_FetchMediaBySource =
            "SELECT " +
            " mediaID " + 
            " FROM Media " +
            " WHERE " +
            " source = @source ";

        /// <summary>
        /// Replaces the caller's list with every tag, in SQL_FetchAllTags order, each carrying its
        /// count of linked media. Returns true on success. On an exception it logs and returns
        /// false, and the list holds whatever rows were read before the failure.
        /// </summary>
        public bool FetchAllTags(ref List<EAPTag> allTags)
        {
            allTags = new List<EAPTag>();

            try
            {
                // The using disposes the reader after the loop ends, including when a row throws
                // partway through.
                using (FbDataReader dr = FireBirdHelper.ExecuteReader(
                                                    conn,
                                                    System.Data.CommandType.Text,
                                                    SQL_FetchAllTags))
                while (dr.Read())
                {
                    EAPTag tag;
                    EAPTagType eapTagType;
                    // Tag type text maps to the enum. Any value other than FOLDER or PPT,
                    // including a database null read as an empty string, falls back to FOLDER.
                    switch (dr[2].ToString())
                    {
                        case "FOLDER":
                            eapTagType = EAPTagType.FOLDER;
                            break;
                        case "PPT":
                            eapTagType = EAPTagType.PPT;
                            break;
                        default:
                            eapTagType = EAPTagType.FOLDER;
                            break;
                    }

                    // The fourth argument is the correlated count from column 3 of
                    // SQL_FetchAllTags.
                    tag = new EAPTag(
                        Convert.ToInt32(dr[0]),
                        dr[1].ToString(),
                        eapTagType,
                        Convert.ToInt32(dr[3])
                        );
                    allTags.Add(tag);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Replaces the caller's list with one EAPMedia per tag-media link, so a media item tagged
        /// twice appears twice. On failure it returns false, as FetchAllTags does, with a partly
        /// filled list.
        /// </summary>
        public bool FetchAllMedia(ref List<EAPMedia> allMedia)
        {
            allMedia = new List<EAPMedia>();

            try
            {
                using (FbDataReader dr = FireBirdHelper.ExecuteReader(
                                                    conn,
                                                    System.Data.CommandType.Text,
                                                    SQL_FetchAllMedia))
                while (dr.Read())
                {
                    EAPMedia eapMedia;
                    EAPTagType eapTagType;
                    EAPMediaType eapMediaType;

                    switch (dr[2].ToString())
                    {
                        case "FOLDER":
                            eapTagType = EAPTagType.FOLDER;
                            break;
                        case "PPT":
                            eapTagType = EAPTagType.PPT;
                            break;
                        default:
                            eapTagType = EAPTagType.FOLDER; 
                            break;
                    }

                    // Source type text maps to the enum. Anything other than IMAGE or VIDEO falls
                    // back to IMAGE.
                    switch (dr[4].ToString())
                    {
                        case "IMAGE":
                            eapMediaType = EAPMediaType.IMAGE;
                            break;
                        case "VIDEO":
                            eapMediaType = EAPMediaType.VIDEO; 
                            break;
                        default:
                            eapMediaType = EAPMediaType.IMAGE;
                            break;
                    }

                    // Arguments follow column order 0 to 6. The last one is -1 because this query
                    // carries no slot position; only FetchMediaByMediaIDRange passes a real
                    // orderPosition.
                    eapMedia = new EAPMedia(
                        Convert.ToInt32(dr[0]),
                        dr[1].ToString(),
                        eapTagType,
                        Convert.ToInt32(dr[3]),
                        eapMediaType,
                        dr[5].ToString(),
                        dr[6].ToString(),
                        -1);
                    allMedia.Add(eapMedia);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Overwrites eapMedia once for each matching row. When the media has several tags, the
        /// caller therefore gets the row for the tag whose name sorts last. With no matching row,
        /// eapMedia keeps the value passed in and the method still returns true, so true alone does
        /// not mean the ID exists.
        /// </summary>
        public bool FetchMediaByMediaID(int mediaID, ref EAPMedia eapMedia)
        {
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@mediaID", FbDbType.VarChar)
            };
            param[0].Value = mediaID;
            try
            {
                FbDataReader dr = FireBirdHelper.ExecuteReader(
                                                    conn,
                                                    System.Data.CommandType.Text,
                                                    SQL_FetchMediaByMediaID,
                                                    param);

                while (dr.Read())
                {
                    EAPTagType eapTagType;
                    EAPMediaType eapMediaType;

                    switch (dr[2].ToString())
                    {
                        case "FOLDER":
                            eapTagType = EAPTagType.FOLDER;
                            break;
                        case "PPT":
                            eapTagType = EAPTagType.PPT;
                            break;
                        default:
                            eapTagType = EAPTagType.FOLDER;
                            break;
                    }

                    switch (dr[4].ToString())
                    {
                        case "IMAGE":
                            eapMediaType = EAPMediaType.IMAGE;
                            break;
                        case "VIDEO":
                            eapMediaType = EAPMediaType.VIDEO;
                            break;
                        default:
                            eapMediaType = EAPMediaType.IMAGE;
                            break;
                    }

                    eapMedia = new EAPMedia(
                        Convert.ToInt32(dr[0]),
                        dr[1].ToString(),
                        eapTagType,
                        Convert.ToInt32(dr[3]),
                        eapMediaType,
                        dr[5].ToString(),
                        dr[6].ToString(),
                        -1);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Adds the media named in sAllMediaID for one slot to eapMediaList, keyed by
        /// orderPosition. The caller must pass a non-null list, because it is added to rather than
        /// replaced, and existing entries stay. sAllMediaID holds groups separated by '|', each a
        /// comma list of IDs, and one query runs per group.
        /// </summary>
        public bool FetchMediaByMediaIDRange(string sAllMediaID, int slotID, ref SortedList<int, EAPMedia> eapMediaList)
        {
            try
            {
                string[] groups = sAllMediaID.Split('|');
                for (int iX=0; iX< groups.Length; iX++)
                {
                    string sql = SQL_FetchMediaByMediaIDRange;
                    string sMediaIDs = groups[iX];
                    // A trailing comma is removed, and each remaining piece must parse as an
                    // integer or it is dropped. Example: the group "12, 7,x," becomes "12, 7,x",
                    // then tokens 12, 7 and x, giving the IN list "12,7". A group with no parsable
                    // IDs leaves the IN list empty.
                    if (sMediaIDs.EndsWith(",")) sMediaIDs = sMediaIDs.Substring(0, sMediaIDs.Length - 1);
                    List<string> validMediaIDs = new List<string>();
                    foreach (string idPart in sMediaIDs.Split(','))
                    {
                        int parsedID;
                        if (int.TryParse(idPart.Trim(), out parsedID)) validMediaIDs.Add(parsedID.ToString());
                    }
                    // Only the re-formatted integers are joined, so the text substituted below
                    // holds digits, minus signs and commas alone.
                    sMediaIDs = string.Join(",", validMediaIDs);
                    // String.Replace returns a new string, so each group starts from the unchanged
                    // static template.
                    sql = sql.Replace("@mediaIDs", sMediaIDs);
                    sql = sql.Replace("@SlotID", slotID.ToString());

                                    using (FbDataReader dr = FireBirdHelper.ExecuteReader(
                    conn,
                    System.Data.CommandType.Text,
                    sql))
                    while (dr.Read())
                    {
                        EAPTagType eapTagType;
                        EAPMediaType eapMediaType;

                        switch (dr[2].ToString())
                        {
                            case "FOLDER":
                                eapTagType = EAPTagType.FOLDER;
                                break;
                            case "PPT":
                                eapTagType = EAPTagType.PPT;
                                break;
                            default:
                                eapTagType = EAPTagType.FOLDER;
                                break;
                        }

                        switch (dr[4].ToString())
                        {
                            case "IMAGE":
                                eapMediaType = EAPMediaType.IMAGE;
                                break;
                            case "VIDEO":
                                eapMediaType = EAPMediaType.VIDEO;
                                break;
                            default:
                                eapMediaType = EAPMediaType.IMAGE;
                                break;
                        }

                        // Column 7, orderPosition, is both the media's position and its key in the
                        // list.
                        EAPMedia eapMedia = new EAPMedia(
                            dr.GetInt32(0),
                            dr[1].ToString(),
                            eapTagType,
                            dr.GetInt32(3),
                            eapMediaType,
                            dr.GetString(5),
                            dr.GetString(6),
                            dr.GetInt32(7));

                        // Because of the tag join, one media item can produce several rows with
                        // the same orderPosition. This check keeps the first such row and keeps
                        // SortedList.Add from throwing on a duplicate key, which would end the
                        // call with false.
                        if (!eapMediaList.ContainsKey(dr.GetInt32(7)))
                            eapMediaList.Add(dr.GetInt32(7), eapMedia);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Returns the mediaID stored for the given source value.
        /// </summary>
        public int FetchMediaBySource(string source, string title, int tagID)
        {
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@source", FbDbType.VarChar),
                new FbParameter("@title", FbDbType.VarChar),
                new FbParameter("@tagID", FbDbType.Integer)
            };
            param[0].Value = source;
            param[1].Value = title;
            param[2].Value = tagID;

            // Starts at 0, which is also what is returned after a thrown query has been logged.
            int mediaID = 0;
            try
            {
                mediaID = Convert.ToInt32(
                        FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.Text,
                        SQL_FetchMediaBySource,
                        param));
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
            }

            return mediaID;
        }


        /// <summary>
        /// Column 3 is a correlated count of TagMedia rows per tag, so a tag without media is still
        /// listed, with 0. Rows are ordered by tagType first, then by case-insensitive name. Static
        /// initializers run before any instance exists, so declaring this field after FetchAllTags
        /// has no effect on it.
        /// </summary>
        protected static string SQL_FetchAllTags = 
            "SELECT " +
            " t.tagID " +
            " , t.tagName " +
            " , t.tagType " +
            " , (SELECT count(*) FROM TagMedia tm WHERE tm.tagID = t.tagID) " +
            " FROM Tag t " +
            " ORDER BY t.tagType, upper(t.tagName)";


        /// <summary>
        /// Schedules exist here only as the scheduleName on Slot rows. DISTINCT yields each name
        /// once, and a schedule with no slots cannot appear.
        /// </summary>
        protected static string SQL_FetchAllSchedule =
            "SELECT DISTINCT scheduleName " +
            " FROM Slot " +
            " ORDER BY upper(scheduleName)";

        /// <summary>
        /// Returns the schedule names in case-insensitive order. On an exception it logs and
        /// returns the names read so far, possibly none, with no separate failure signal.
        /// </summary>
        public List<string> FetchAllSchedule()
        {
            List<string> allSchedule = new List<string>();

            string item;
            try
            {
                FbDataReader dr = FireBirdHelper.ExecuteReader(
                                                conn,
                                                System.Data.CommandType.Text,
                                                SQL_FetchAllSchedule
                                                );
                while (dr.Read())
                {
                    item = dr[0].ToString();
                    allSchedule.Add(item);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
            }
            return allSchedule;
        }

        protected static string SQL_FetchSlotsBySchedule =
            "SELECT " +
            " slotID " +
            " , beginTime " +
            " , endTime " +
            " FROM Slot " +
            " WHERE scheduleName = @scheduleName " +
            " ORDER BY beginTime";

        /// <summary>
        /// Replaces tableOfSlots with slotID keys mapped to "begin ~ end" strings formatted by
        /// TimeFunctions. The query sorts by beginTime, but a Hashtable keeps no order, so callers
        /// that need time order must sort again. The 50 is only an initial capacity.
        /// </summary>
        public bool FetchSlotsBySchedule(string scheduleName, ref Hashtable tableOfSlots)
        {
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@scheduleName", FbDbType.VarChar)
            }
            ;
            param[0].Value = scheduleName;
            try
            {
                FbDataReader dr = FireBirdHelper.ExecuteReader(
                                                    conn,
                                                    System.Data.CommandType.Text,
                                                    SQL_FetchSlotsBySchedule,
                                                    param);
                // The table is created only after the query succeeds. If ExecuteReader throws, the
                // caller's table is left untouched and false is returned.
                tableOfSlots = new Hashtable(50);
                while (dr.Read())
                {
                    tableOfSlots.Add(Convert.ToInt32(dr[0]), _TimeFx.getFormattedDateTime(dr.GetDateTime(1)) + " ~ " + _TimeFx.getFormattedDateTime(dr.GetDateTime(2)));
                }
                return true;

            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        protected static string SQL_FetchSlotByTime =
                    "SELECT " +
                    " beginTime,  endTime" +
                    " FROM Slot " +
                    " WHERE slotID = @slotID ";

        /// <summary>
        /// Writes the formatted begin and end times of one slot into the ref strings. With no
        /// matching row, both strings keep the caller's values and true is still returned.
        /// </summary>
        public bool FetchSlotByTime(int slotID, ref string startTime, ref string endTime)
        {
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@slotID", FbDbType.Integer)
            }
            ;
            param[0].Value = slotID;
            try
            {
                FbDataReader dr = FireBirdHelper.ExecuteReader(
                                                    conn,
                                                    System.Data.CommandType.Text,
                                                    SQL_FetchSlotByTime,
                                                    param);
                while (dr.Read())
                {
                    startTime = _TimeFx.getFormattedDateTime(dr.GetDateTime(0));
                    endTime = _TimeFx.getFormattedDateTime(dr.GetDateTime(1));
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        protected static string SQL_FetchSlotMedia =
            "SELECT " +
            " orderPosition " +
            " , mediaID " +
            " FROM SlotMedia " +
            " WHERE slotID = @slotID " +
            " ORDER BY orderPosition";


        /// <summary>
        /// Replaces tableOfMedia with orderPosition keys mapped to mediaID for one slot. Two rows
        /// with the same position make Hashtable.Add throw; that is logged and returns false, with
        /// the table partly filled.
        /// </summary>
        public bool FetchSlotMedia(int slotID, ref Hashtable tableOfMedia)
        {
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@slotID", FbDbType.Integer)
            }
            ;
            param[0].Value = slotID;
            try
            {
                FbDataReader dr = FireBirdHelper.ExecuteReader(
                                                    conn,
                                                    System.Data.CommandType.Text,
                                                    SQL_FetchSlotMedia,
                                                    param);
                tableOfMedia = new Hashtable();
                while (dr.Read())
                {
                    tableOfMedia.Add(Convert.ToInt32(dr[0]), Convert.ToInt32(dr[1]));
                }
                return true;

            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        #endregion Select Queries

        #region Stored Procedures

        /// <summary>
        /// Runs usp_CheckStartTime and returns its scalar as an int; the procedure defines what the
        /// number means. -1 is returned when the call throws. The time arrives as a string in a
        /// Time-typed parameter, so conversion is left to the provider.
        /// </summary>
        public int CheckBeginTimeValidity(
                    string scheduleName, string startTime)
        {
            int result = -1;
            string procedureName = "usp_CheckStartTime";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@vScheduleName", FbDbType.VarChar),
                new FbParameter("@timeBeginTime", FbDbType.Time)
            };
            param[0].Value = scheduleName;
            param[1].Value = startTime;

            try
            {
                result = Convert.ToInt32(
                        FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param));
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
            }

            return result;
        }

        /// <summary>
        /// Runs usp_CheckEndTime with the same parameter shape, conversion and -1 failure value as
        /// CheckBeginTimeValidity.
        /// </summary>
        public int CheckEndTimeValidity(
                    string scheduleName, string endTime)
        {
            int result = -1;
            string procedureName = "usp_CheckEndTime";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@vScheduleName", FbDbType.VarChar),
                new FbParameter("@timeBeginTime", FbDbType.Time)
            };
            param[0].Value = scheduleName;
            param[1].Value = endTime;

            try
            {
                result = Convert.ToInt32(
                        FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param));
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
            }

            return result;
        }

        public int CheckInsertTimeSlot(string scheduleName,
                string startTime, string endTime, int boolToAdd)
        {
            int result = -1;
            string procedureName = "usp_CheckInsertTimeSlot";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@vScheduleName", FbDbType.VarChar),
                new FbParameter("@timeNewBeginTime", FbDbType.Time),
                new FbParameter("@timeNewEndTime", FbDbType.Time ),
                new FbParameter("@intAdd", FbDbType.Integer)
            };
            param[0].Value = scheduleName;
            param[1].Value = startTime;
            param[2].Value = endTime;
            param[3].Value = boolToAdd;

            try
            {
                result = Convert.ToInt32(
                        FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param));
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
            }

            return result;
        }

        public int CheckUpdateTimeSlot(int slotID, string startTime,
                        string endTime, int boolToUpdate)
        {
            int result = 0;
            string procedureName = "usp_CheckUpdateTimeSlot";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@intSlotID", FbDbType.Integer),
                new FbParameter("@timeNewBeginTime", FbDbType.Time),
                new FbParameter("@timeNewEndTime", FbDbType.Time),
                new FbParameter("@intUpdate", FbDbType.Integer)
            }
            ;
            param[0].Value = slotID;
            param[1].Value = startTime;
            param[2].Value = endTime;
            param[3].Value = boolToUpdate;

            try
            {
                result = (int)FireBirdHelper.ExecuteScalar(
                    conn,
                    System.Data.CommandType.StoredProcedure,
                    procedureName,
                    param);
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
            }
            return result;
        }

        /// <summary>
        /// Runs usp_CloneSchedule from one schedule name to another. True means only that no
        /// exception occurred.
        /// </summary>
        public bool CloneSchedule(string scheduleName, string clonedScheduleName)
        {
            string procedureName = "usp_CloneSchedule";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@scheduleName", FbDbType.VarChar),
                new FbParameter("@clonedScheduleName", FbDbType.VarChar)
            };
            param[0].Value = scheduleName;
            param[1].Value = clonedScheduleName;
            try
            {
                FireBirdHelper.ExecuteNonQuery(
                conn,
                System.Data.CommandType.StoredProcedure,
                procedureName,
                param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_RenameSchedule and returns false only when the call throws.
        /// </summary>
        public bool RenameSchedule(string scheduleName, string newName)
        {
            string procedureName = "usp_RenameSchedule";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@scheduleName", FbDbType.VarChar),
                new FbParameter("@newName", FbDbType.VarChar)
            };
            param[0].Value = scheduleName;
            param[1].Value = newName;
            try
            {
                FireBirdHelper.ExecuteNonQuery(
                conn,
                System.Data.CommandType.StoredProcedure,
                procedureName,
                param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_DeleteTimeSlot for one slot ID.
        /// </summary>
        public bool DeleteTimeSlot(int slotID)
        {
            string procedureName = "usp_DeleteTimeSlot";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@intSlotID", FbDbType.Integer)
            }
            ;
            param[0].Value = slotID;
            try
            {
                // The affected-row count is discarded, so true means only that no exception was
                // thrown.
                FireBirdHelper.ExecuteNonQuery(
                                                    conn,
                                                    System.Data.CommandType.StoredProcedure,
                                                    procedureName,
                                                    param);
                return true;

            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }


        /// <summary>
        /// Runs usp_DeleteSchedule by name. True means no exception, not that any rows were
        /// removed.
        /// </summary>
        public bool DeleteSchedule(string scheduleName)
        {
            string procedureName = "usp_DeleteSchedule";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@scheduleName", FbDbType.VarChar)
            };
            param[0].Value = scheduleName;
            try
            {
                FireBirdHelper.ExecuteNonQuery(
                conn,
                System.Data.CommandType.StoredProcedure,
                procedureName,
                param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_CheckTagDuplication and returns its scalar as an int, or -1 when the call
        /// throws. What a normal result stands for is decided by the procedure.
        /// </summary>
        public int CheckTagDuplication(string tagName)
        {
            int tagID = -1;
            string procedureName = "usp_CheckTagDuplication";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@tagName", FbDbType.VarChar)
            }
            ;
            param[0].Value = tagName;
            try
            {
                tagID = Convert.ToInt32(
                        FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param));
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
            }

            return tagID;
        }

        /// <summary>
        /// Asks usp_SuggestTagName for a name derived from preferredTagName. suggestedTagName
        /// starts as an empty string so it is assigned even on failure. A null scalar would make
        /// ToString throw, which is logged and returns false.
        /// </summary>
        public bool SuggestedTagName(string preferredTagName, out string suggestedTagName)
        {
            suggestedTagName = "";
            string procedureName = "usp_SuggestTagName";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@prefferedTagName", FbDbType.VarChar)
            }
            ;
            param[0].Value = preferredTagName;
            try
            {
                suggestedTagName =
                        FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param).ToString();
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }


        /// <summary>
        /// Same pattern as SuggestedTagName, using usp_SuggestScheduleName. newScheduleName stays
        /// empty when false is returned.
        /// </summary>
        public bool SuggestedScheduleName(string existingSchName, out string newScheduleName)
        {
            newScheduleName = "";
            string procedureName = "usp_SuggestScheduleName";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@existingSchName", FbDbType.VarChar)
            }
            ;
            param[0].Value = existingSchName;
            try
            {
                newScheduleName =
                        FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param).ToString();
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_InsertTag and places the new tag's ID, read from the procedure's scalar, in
        /// tagID. tagID is set to -1 first, so it stays -1 on failure. tagType is stored as given,
        /// but the fetch methods read back only FOLDER and PPT as distinct types.
        /// </summary>
        public bool InsertTag(string tagName, string tagType, ref int tagID)
        {
            tagID = -1;
            string procedureName = "usp_InsertTag";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@tagName", FbDbType.VarChar),
                new FbParameter("@tagType", FbDbType.VarChar)
            };
            param[0].Value = tagName;
            param[1].Value = tagType;
            try
            {
                tagID = Convert.ToInt32(
                        FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param));
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_InsertMedia and takes the new mediaID from the output parameter, not from the
        /// scalar. mediaType.ToString() gives the enum member name, such as IMAGE or VIDEO, which
        /// is the same text the fetch methods map back into EAPMediaType.
        /// </summary>
        public bool InsertMedia(int tagID, EAPMediaType mediaType, 
                        string mediaFilename, string mediaFilePath, ref int mediaID)
        {
            mediaID = -1;
            string procedureName = "usp_InsertMedia";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@tagID", FbDbType.Integer),
                new FbParameter("@mediaType", FbDbType.VarChar),
                new FbParameter("@mediaFilename", FbDbType.VarChar),
                new FbParameter("@mediaFilePath", FbDbType.VarChar),
                new FbParameter("@mediaID", FbDbType.Integer)
            };
            
            param[0].Value = tagID;
            param[1].Value = mediaType.ToString();
            param[2].Value = mediaFilename;
            param[3].Value = mediaFilePath;
            // As an output parameter, param[4] is read only after execution; if the call throws,
            // mediaID keeps its -1.
            param[4].Direction = ParameterDirection.Output;
            try
            {
                FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param);
                mediaID = Convert.ToInt32(param[4].Value);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_DeleteMedia through ExecuteScalar and discards the returned value. True means
        /// no exception.
        /// </summary>
        public bool DeleteMedia(int mediaID)
        {
            string procedureName = "usp_DeleteMedia";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@intMediaID", FbDbType.Integer)
            }
            ;
            param[0].Value = mediaID;
            try
            {
                FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_DeleteTag in the same way as DeleteMedia, with the result discarded.
        /// </summary>
        public bool DeleteTag(int tagID)
        {
            string procedureName = "usp_DeleteTag";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@intTagID", FbDbType.Integer)
            }
            ;
            param[0].Value = tagID;
            try
            {
                FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_InsertSlotMedia with the slot, media and target position. The scalar is
        /// discarded.
        /// </summary>
        public bool InsertSlotMedia(int slotID, int mediaID, int position)
        {
            string procedureName = "usp_InsertSlotMedia";
            FbParameter[] param = new FbParameter[] 
            {
                new FbParameter("@intSlotID", FbDbType.Integer),
                new FbParameter("@intMediaID", FbDbType.Integer),
                new FbParameter("@intPos", FbDbType.Integer)
            };
            param[0].Value = slotID;
            param[1].Value = mediaID;
            param[2].Value = position;
            try
            {
                FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_DeleteSlotMedia, which receives the slot, media and position together to
        /// identify the entry.
        /// </summary>
        public bool DeleteSlotMedia(int slotID, int mediaID, int position)
        {
            string procedureName = "usp_DeleteSlotMedia";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@intSlotID", FbDbType.Integer),
                new FbParameter("@intMediaID", FbDbType.Integer),
                new FbParameter("@intPos", FbDbType.Integer)
            };
            param[0].Value = slotID;
            param[1].Value = mediaID;
            param[2].Value = position;
            try
            {
                FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_SequenceSlotMedia with only the slot ID. The result is discarded, and true
        /// means no exception.
        /// </summary>
        public bool SequenceSlotMedia(int slotID)
        {
            string procedureName = "usp_SequenceSlotMedia";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@intSlotID", FbDbType.Integer)
            }
            ;
            param[0].Value = slotID;
            try
            {
                FireBirdHelper.ExecuteScalar(
                    conn,
                    System.Data.CommandType.StoredProcedure,
                    procedureName,
                    param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_UpdateSlotMedia with the entry's slot, media, old position and new position.
        /// </summary>
        public bool UpdateSlotMedia(int slotID, int mediaID, int oldPos, int newPos)
        {
            string procedureName = "usp_UpdateSlotMedia";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@intSlotID", FbDbType.Integer),
                new FbParameter("@intMediaID", FbDbType.Integer),
                new FbParameter("@oldPos", FbDbType.Integer),
                new FbParameter("@newPos", FbDbType.Integer)
            }
            ;
            param[0].Value = slotID;
            param[1].Value = mediaID;
            param[2].Value = oldPos;
            param[3].Value = newPos;
            try
            {
                FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Runs usp_UpdateMediaSource to replace the stored source of one media item. This is the
        /// same column that FetchMediaBySource matches on.
        /// </summary>
        public bool UpdateMediaSource(int mediaID, string filePath)
        {
            string procedureName = "usp_UpdateMediaSource";
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@mediaId", FbDbType.Integer),
                new FbParameter("@source", FbDbType.VarChar)
            }
            ;
            param[0].Value = mediaID;
            param[1].Value = filePath;
            try
            {
                FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Replaces allMedia with the media linked to one tag, with titles in case-insensitive
        /// order and each position set to -1. The tag ID is bound as a parameter. Failure returns
        /// false with a partly filled list.
        /// </summary>
        public bool FetchAllMediaByTagId(int iTagId, ref List<EAPMedia> allMedia)
        {
            allMedia = new List<EAPMedia>();
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@intTagID", FbDbType.Integer)
            };
            param[0].Value = iTagId;

            try
            {
                FbDataReader dr = FireBirdHelper.ExecuteReader(
                                                    conn,
                                                    System.Data.CommandType.Text,
                                                    SQL_FetchAllMediaByTagID,
                                                    param);
                while (dr.Read())
                {
                    EAPMedia eapMedia;
                    EAPTagType eapTagType;
                    EAPMediaType eapMediaType;

                    switch (dr[2].ToString())
                    {
                        case "FOLDER":
                            eapTagType = EAPTagType.FOLDER;
                            break;
                        case "PPT":
                            eapTagType = EAPTagType.PPT;
                            break;
                        default:
                            eapTagType = EAPTagType.FOLDER;
                            break;
                    }

                    switch (dr[4].ToString())
                    {
                        case "IMAGE":
                            eapMediaType = EAPMediaType.IMAGE;
                            break;
                        case "VIDEO":
                            eapMediaType = EAPMediaType.VIDEO;
                            break;
                        default:
                            eapMediaType = EAPMediaType.IMAGE;
                            break;
                    }

                    eapMedia = new EAPMedia(
                        Convert.ToInt32(dr[0]),
                        dr[1].ToString(),
                        eapTagType,
                        Convert.ToInt32(dr[3]),
                        eapMediaType,
                        dr[5].ToString(),
                        dr[6].ToString(),
                        -1);
                    allMedia.Add(eapMedia);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Hands the whole command list to FireBirdHelper.ExecuteScalarBatch on the shared
        /// connection. True means the helper did not throw.
        /// </summary>
        public bool UpdateSlotMediaBatch(ArrayList asCommands)
        {
            try
            {
                FireBirdHelper.ExecuteScalarBatch(
                                    conn,
                                    asCommands);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Same body as UpdateSlotMediaBatch. RepositionMedia uses it to send a list of SQL
        /// strings.
        /// </summary>
        public bool ExecBatchCommand(ArrayList asCommands)
        {
            try
            {
                FireBirdHelper.ExecuteScalarBatch(
                                    conn,
                                    asCommands);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Shifts every entry at or after a position up by one; for integers, orderPosition &gt;
        /// orderPos - 1 is the same as orderPosition &gt;= orderPos. Example: positions 1, 2 and 3
        /// with orderPos 2 become 1, 3 and 4, leaving 2 free.
        /// </summary>
        protected static string SQL_IncreaseSlotMediaPos =
            "UPDATE SlotMedia " +
            " SET " +
            " orderPosition = (orderPosition + 1)" +
            " WHERE ( slotID=@intSlotID " +
            "  AND  orderPosition > @intOrderPos -1); ";
        /// <summary>
        /// Runs SQL_IncreaseSlotMediaPos as text with bound parameters through ExecuteScalar, and
        /// returns false only when it throws.
        /// </summary>
        public bool IncreaseSlotMediaPos(int slotID, int orderPos)
        {
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@intSlotID", FbDbType.Integer),
                new FbParameter("@intOrderPos", FbDbType.Integer)
            };
            param[0].Value = slotID;
            param[1].Value = orderPos;
            try
            {
                FireBirdHelper.ExecuteScalar(
                                    conn,
                                    System.Data.CommandType.Text,
                                    SQL_IncreaseSlotMediaPos,
                                    param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        /// <summary>
        /// First runs a batch that empties and refills the ReposNumbers table with the old
        /// positions, then runs usp_RepositionMedia. The procedure itself receives only slotID and
        /// newOrderPos, so the batch has to finish before it runs.
        /// </summary>
        public bool RepositionMedia(int slotID, int newOrderPos, ArrayList alOldPositions)
        {
            string procedureName = "usp_RepositionMedia";
            ArrayList asSQLCommandsToExec = new ArrayList();

            // Emptying the table first keeps positions written by an earlier call out of this one.
            asSQLCommandsToExec.Add("DELETE FROM ReposNumbers;");

            for (int index = 0; index < alOldPositions.Count; index++)
            {
                int oldPosition;
                // Entries that do not parse as integers are skipped, so each INSERT contains only
                // a plain number. Example: old positions 3, "5" and "x" produce DELETE, INSERT 3
                // and INSERT 5.
                if (!int.TryParse(alOldPositions[index].ToString(), out oldPosition)) continue;
                asSQLCommandsToExec.Add("INSERT INTO ReposNumbers values(" + oldPosition.ToString() + ");");
            }
            // Runs the batch on the shared connection before the procedure call below.
            ExecBatchCommand(asSQLCommandsToExec);
            

            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@intSlotId", FbDbType.Integer),
                new FbParameter("@intNewPos", FbDbType.Integer)
            }
            ;
            param[0].Value = slotID;
            param[1].Value = newOrderPos;
            
            try
            {
                FireBirdHelper.ExecuteScalar(
                        conn,
                        System.Data.CommandType.StoredProcedure,
                        procedureName,
                        param);
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return false;
            }
        }

        protected static string SQL_CountSlotMedia =
                    "SELECT " +
                    " count(mediaID) " +
                    " FROM SlotMedia " +
                    " WHERE slotID = @slotID ";

        /// <summary>
        /// Returns how many SlotMedia rows the slot has. The count query yields one row, and the
        /// loop keeps the last value read. On an exception it logs and returns 0, the same value as
        /// an empty slot.
        /// </summary>
        public int getSlotMediaCount(int slotID)
        {
            FbParameter[] param = new FbParameter[]
            {
                new FbParameter("@slotID", FbDbType.Integer)
            }
            ;
            param[0].Value = slotID;
            try
            {
                FbDataReader dr = FireBirdHelper.ExecuteReader(
                                                    conn,
                                                    System.Data.CommandType.Text,
                                                    SQL_CountSlotMedia,
                                                    param);
                int counts = 0;
                while (dr.Read())
                {
                    counts = Convert.ToInt32(dr[0]);
                }
                return counts;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
                return 0;
            }
        }

        #endregion Stored Procedures
    }
}
