/* The schema of SNEAKERNETDB.FDB, version 1.0.0.0. A schedule is the set of Slot rows with its
   name. Slot times are stored as TIMESTAMP on a fixed day; the procedures take TIME. */

CREATE TABLE Tag (
    tagID INTEGER NOT NULL PRIMARY KEY,
    tagName VARCHAR(255) NOT NULL,
    tagType VARCHAR(20) NOT NULL);

CREATE TABLE Media (
    mediaID INTEGER NOT NULL PRIMARY KEY,
    sourceType VARCHAR(20) NOT NULL,
    title VARCHAR(255),
    source VARCHAR(2000));

CREATE TABLE TagMedia (
    tagID INTEGER NOT NULL,
    mediaID INTEGER NOT NULL,
    PRIMARY KEY (tagID, mediaID));

CREATE TABLE Slot (
    slotID INTEGER NOT NULL PRIMARY KEY,
    scheduleName VARCHAR(255) NOT NULL,
    beginTime TIMESTAMP NOT NULL,
    endTime TIMESTAMP NOT NULL);

/* Rows are told apart by (slotID, mediaID, orderPosition): a media may stand twice in a slot and
   positions pass through duplicates while they are shifted, so no key is put on them. */
CREATE TABLE SlotMedia (
    slotID INTEGER NOT NULL,
    mediaID INTEGER NOT NULL,
    orderPosition INTEGER NOT NULL);

/* The old positions usp_RepositionMedia moves. */
CREATE TABLE ReposNumbers (
    oldPosition INTEGER);

CREATE TABLE DBInfo (
    versionno VARCHAR(20),
    updatedon TIMESTAMP);

CREATE SEQUENCE gen_TagID;
CREATE SEQUENCE gen_MediaID;
CREATE SEQUENCE gen_SlotID;

SET TERM ^ ;

/* Minutes since midnight. */
CREATE FUNCTION fn_Minutes (t TIME) RETURNS INTEGER
AS
BEGIN
    RETURN EXTRACT(HOUR FROM t) * 60 + EXTRACT(MINUTE FROM t);
END^

/* 1 when the ranges [a1, a2) and [b1, b2) in minutes share a minute; an end not after its
   begin runs past midnight. */
CREATE FUNCTION fn_Overlaps (a1 INTEGER, a2 INTEGER, b1 INTEGER, b2 INTEGER) RETURNS SMALLINT
AS
BEGIN
    IF (a2 <= a1) THEN a2 = a2 + 1440;
    IF (b2 <= b1) THEN b2 = b2 + 1440;
    IF ((a1 < b2 AND b1 < a2) OR (a1 < b2 + 1440 AND b1 + 1440 < a2)
        OR (a1 + 1440 < b2 AND b1 < a2 + 1440)) THEN
        RETURN 1;
    RETURN 0;
END^

/* The slot of the schedule whose range holds the time, begin inclusive, end exclusive. */
CREATE PROCEDURE usp_CheckStartTime (vScheduleName VARCHAR(255), timeBeginTime TIME)
RETURNS (slotID INTEGER)
AS
DECLARE m INTEGER;
DECLARE b INTEGER;
DECLARE e INTEGER;
DECLARE id INTEGER;
BEGIN
    slotID = 0;
    m = fn_Minutes(timeBeginTime);
    FOR SELECT slotID, fn_Minutes(CAST(beginTime AS TIME)), fn_Minutes(CAST(endTime AS TIME))
        FROM Slot WHERE scheduleName = :vScheduleName INTO :id, :b, :e DO
    BEGIN
        IF ((b < e AND m >= b AND m < e) OR (b >= e AND (m >= b OR m < e))) THEN
            slotID = id;
    END
END^

/* The slot of the schedule that holds an end time: after its begin, up to its end. */
CREATE PROCEDURE usp_CheckEndTime (vScheduleName VARCHAR(255), timeEndTime TIME)
RETURNS (slotID INTEGER)
AS
DECLARE m INTEGER;
DECLARE b INTEGER;
DECLARE e INTEGER;
DECLARE id INTEGER;
BEGIN
    slotID = 0;
    m = fn_Minutes(timeEndTime);
    FOR SELECT slotID, fn_Minutes(CAST(beginTime AS TIME)), fn_Minutes(CAST(endTime AS TIME))
        FROM Slot WHERE scheduleName = :vScheduleName INTO :id, :b, :e DO
    BEGIN
        IF ((b < e AND m > b AND m <= e) OR (b >= e AND (m > b OR m <= e))) THEN
            slotID = id;
    END
END^

/* With intAdd = 1 inserts the slot and returns its id when the range overlaps no slot of the
   schedule, else 0; with intAdd = 0 inserts nothing: 1 when free, -1 when it overlaps. */
CREATE PROCEDURE usp_CheckInsertTimeSlot (vScheduleName VARCHAR(255), timeNewBeginTime TIME,
    timeNewEndTime TIME, intAdd INTEGER)
RETURNS (result INTEGER)
AS
BEGIN
    IF (EXISTS(SELECT 1 FROM Slot WHERE scheduleName = :vScheduleName
        AND fn_Overlaps(fn_Minutes(:timeNewBeginTime), fn_Minutes(:timeNewEndTime),
            fn_Minutes(CAST(beginTime AS TIME)), fn_Minutes(CAST(endTime AS TIME))) = 1)) THEN
        result = IIF(intAdd = 1, 0, -1);
    ELSE IF (intAdd = 1) THEN
    BEGIN
        result = NEXT VALUE FOR gen_SlotID;
        INSERT INTO Slot (slotID, scheduleName, beginTime, endTime)
        VALUES (:result, :vScheduleName, DATE '2000-01-01' + :timeNewBeginTime, DATE '2000-01-01' + :timeNewEndTime);
    END
    ELSE
        result = 1;
END^

/* -1 when the new range overlaps another slot of the slot's schedule; else with intUpdate = 1
   saves it and returns the slot id, with intUpdate = 0 returns 1. */
CREATE PROCEDURE usp_CheckUpdateTimeSlot (intSlotID INTEGER, timeNewBeginTime TIME,
    timeNewEndTime TIME, intUpdate INTEGER)
RETURNS (result INTEGER)
AS
BEGIN
    IF (EXISTS(SELECT 1 FROM Slot s JOIN Slot o ON o.scheduleName = s.scheduleName
        WHERE s.slotID = :intSlotID AND o.slotID <> :intSlotID
        AND fn_Overlaps(fn_Minutes(:timeNewBeginTime), fn_Minutes(:timeNewEndTime),
            fn_Minutes(CAST(o.beginTime AS TIME)), fn_Minutes(CAST(o.endTime AS TIME))) = 1)) THEN
        result = -1;
    ELSE IF (intUpdate = 1) THEN
    BEGIN
        UPDATE Slot SET beginTime = DATE '2000-01-01' + :timeNewBeginTime,
            endTime = DATE '2000-01-01' + :timeNewEndTime WHERE slotID = :intSlotID;
        result = intSlotID;
    END
    ELSE
        result = 1;
END^

CREATE PROCEDURE usp_CloneSchedule (scheduleName VARCHAR(255), clonedScheduleName VARCHAR(255))
AS
DECLARE oldID INTEGER;
DECLARE newID INTEGER;
DECLARE b TIMESTAMP;
DECLARE e TIMESTAMP;
BEGIN
    FOR SELECT slotID, beginTime, endTime FROM Slot WHERE scheduleName = :scheduleName
        INTO :oldID, :b, :e DO
    BEGIN
        newID = NEXT VALUE FOR gen_SlotID;
        INSERT INTO Slot (slotID, scheduleName, beginTime, endTime)
        VALUES (:newID, :clonedScheduleName, :b, :e);
        INSERT INTO SlotMedia (slotID, mediaID, orderPosition)
        SELECT :newID, mediaID, orderPosition FROM SlotMedia WHERE slotID = :oldID;
    END
END^

CREATE PROCEDURE usp_RenameSchedule (scheduleName VARCHAR(255), newName VARCHAR(255))
AS
BEGIN
    UPDATE Slot SET scheduleName = :newName WHERE scheduleName = :scheduleName;
END^

CREATE PROCEDURE usp_DeleteTimeSlot (intSlotID INTEGER)
AS
BEGIN
    DELETE FROM SlotMedia WHERE slotID = :intSlotID;
    DELETE FROM Slot WHERE slotID = :intSlotID;
END^

CREATE PROCEDURE usp_DeleteSchedule (scheduleName VARCHAR(255))
AS
BEGIN
    DELETE FROM SlotMedia WHERE slotID IN (SELECT slotID FROM Slot WHERE scheduleName = :scheduleName);
    DELETE FROM Slot WHERE scheduleName = :scheduleName;
END^

CREATE PROCEDURE usp_CheckTagDuplication (tagName VARCHAR(255))
RETURNS (tagID INTEGER)
AS
BEGIN
    tagID = COALESCE((SELECT MIN(tagID) FROM Tag WHERE tagName = :tagName), 0);
END^

/* The name given when no tag has it, else the name with the first free " (n)" after it. */
CREATE PROCEDURE usp_SuggestTagName (prefferedTagName VARCHAR(255))
RETURNS (suggestedName VARCHAR(255))
AS
DECLARE n INTEGER = 1;
BEGIN
    suggestedName = COALESCE(prefferedTagName, '');
    WHILE (EXISTS(SELECT 1 FROM Tag WHERE tagName = :suggestedName)) DO
    BEGIN
        n = n + 1;
        suggestedName = COALESCE(prefferedTagName, '') || ' (' || n || ')';
    END
END^

/* The name given when no schedule has it, else the name with the first free " (n)" after it. */
CREATE PROCEDURE usp_SuggestScheduleName (existingSchName VARCHAR(255))
RETURNS (suggestedName VARCHAR(255))
AS
DECLARE n INTEGER = 1;
BEGIN
    suggestedName = COALESCE(existingSchName, '');
    WHILE (EXISTS(SELECT 1 FROM Slot WHERE scheduleName = :suggestedName)) DO
    BEGIN
        n = n + 1;
        suggestedName = COALESCE(existingSchName, '') || ' (' || n || ')';
    END
END^

CREATE PROCEDURE usp_InsertTag (tagName VARCHAR(255), tagType VARCHAR(20))
RETURNS (tagID INTEGER)
AS
BEGIN
    tagID = NEXT VALUE FOR gen_TagID;
    INSERT INTO Tag (tagID, tagName, tagType) VALUES (:tagID, :tagName, :tagType);
END^

CREATE PROCEDURE usp_InsertMedia (tagID INTEGER, mediaType VARCHAR(20), mediaFilename VARCHAR(255),
    mediaFilePath VARCHAR(2000))
RETURNS (mediaID INTEGER)
AS
BEGIN
    mediaID = NEXT VALUE FOR gen_MediaID;
    INSERT INTO Media (mediaID, sourceType, title, source)
    VALUES (:mediaID, :mediaType, :mediaFilename, :mediaFilePath);
    INSERT INTO TagMedia (tagID, mediaID) VALUES (:tagID, :mediaID);
END^

/* Numbers the slot's media 1..n in their order. */
CREATE PROCEDURE usp_SequenceSlotMedia (intSlotID INTEGER)
AS
DECLARE k CHAR(8) CHARACTER SET OCTETS;
DECLARE n INTEGER = 0;
BEGIN
    FOR SELECT RDB$DB_KEY FROM SlotMedia WHERE slotID = :intSlotID ORDER BY orderPosition INTO :k DO
    BEGIN
        n = n + 1;
        UPDATE SlotMedia SET orderPosition = :n WHERE RDB$DB_KEY = :k;
    END
END^

/* The media with its tag and slot rows; the slots it leaves are numbered again. */
CREATE PROCEDURE usp_DeleteMedia (intMediaID INTEGER)
AS
DECLARE s INTEGER;
BEGIN
    FOR SELECT DISTINCT slotID FROM SlotMedia WHERE mediaID = :intMediaID INTO :s DO
    BEGIN
        DELETE FROM SlotMedia WHERE slotID = :s AND mediaID = :intMediaID;
        EXECUTE PROCEDURE usp_SequenceSlotMedia(:s);
    END
    DELETE FROM TagMedia WHERE mediaID = :intMediaID;
    DELETE FROM Media WHERE mediaID = :intMediaID;
END^

CREATE PROCEDURE usp_DeleteTag (intTagID INTEGER)
AS
DECLARE m INTEGER;
BEGIN
    FOR SELECT mediaID FROM TagMedia WHERE tagID = :intTagID INTO :m DO
        EXECUTE PROCEDURE usp_DeleteMedia(:m);
    DELETE FROM Tag WHERE tagID = :intTagID;
END^

CREATE PROCEDURE usp_InsertSlotMedia (intSlotID INTEGER, intMediaID INTEGER, intPos INTEGER)
AS
BEGIN
    INSERT INTO SlotMedia (slotID, mediaID, orderPosition) VALUES (:intSlotID, :intMediaID, :intPos);
END^

CREATE PROCEDURE usp_DeleteSlotMedia (intSlotID INTEGER, intMediaID INTEGER, intPos INTEGER)
AS
BEGIN
    DELETE FROM SlotMedia WHERE slotID = :intSlotID AND mediaID = :intMediaID
        AND orderPosition = :intPos ROWS 1;
END^

CREATE PROCEDURE usp_UpdateSlotMedia (intSlotID INTEGER, intMediaID INTEGER, oldPos INTEGER, newPos INTEGER)
AS
BEGIN
    UPDATE SlotMedia SET orderPosition = :newPos WHERE slotID = :intSlotID
        AND mediaID = :intMediaID AND orderPosition = :oldPos ROWS 1;
END^

CREATE PROCEDURE usp_UpdateMediaSource (mediaId INTEGER, source VARCHAR(2000))
AS
BEGIN
    UPDATE Media SET source = :source WHERE mediaID = :mediaId;
END^

/* Moves the media at the positions staged in ReposNumbers to start at intNewPos, the others
   keeping their order, then numbers the slot 1..n. */
CREATE PROCEDURE usp_RepositionMedia (intSlotId INTEGER, intNewPos INTEGER)
AS
DECLARE k CHAR(8) CHARACTER SET OCTETS;
DECLARE p INTEGER;
DECLARE cnt INTEGER;
DECLARE i INTEGER = 0;
DECLARE m INTEGER = 0;
DECLARE newPosition INTEGER;
BEGIN
    SELECT COUNT(*) FROM SlotMedia WHERE slotID = :intSlotId
        AND orderPosition IN (SELECT oldPosition FROM ReposNumbers) INTO :cnt;
    FOR SELECT RDB$DB_KEY, orderPosition FROM SlotMedia WHERE slotID = :intSlotId
        ORDER BY orderPosition INTO :k, :p DO
    BEGIN
        IF (EXISTS(SELECT 1 FROM ReposNumbers WHERE oldPosition = :p)) THEN
        BEGIN
            newPosition = intNewPos + m;
            m = m + 1;
        END
        ELSE
        BEGIN
            i = i + 1;
            newPosition = IIF(i >= intNewPos, i + cnt, i);
        END
        UPDATE SlotMedia SET orderPosition = :newPosition WHERE RDB$DB_KEY = :k;
    END
    EXECUTE PROCEDURE usp_SequenceSlotMedia(:intSlotId);
END^

SET TERM ; ^
