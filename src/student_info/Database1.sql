-- The server database (Database1.mdf) in SQLite's dialect, for the Sync Framework stand-in: the adapter's incremental
-- queries find inserts by CreationDate, updates by LastEditDate and deletes in studinfo_Tombstone, all in UTC.
CREATE TABLE studinfo (
    RegNo INTEGER PRIMARY KEY,
    Name TEXT,
    Address TEXT,
    Sex INTEGER,
    Age INTEGER,
    Cell TEXT,
    LastEditDate TEXT DEFAULT (strftime('%Y-%m-%d %H:%M:%f', 'now')),
    CreationDate TEXT DEFAULT (strftime('%Y-%m-%d %H:%M:%f', 'now'))
);

CREATE TABLE studinfo_Tombstone (
    RegNo INTEGER,
    DeletionDate TEXT
);

CREATE TRIGGER studinfo_Update AFTER UPDATE ON studinfo
BEGIN
    UPDATE studinfo SET LastEditDate = strftime('%Y-%m-%d %H:%M:%f', 'now') WHERE RegNo = NEW.RegNo;
END;

CREATE TRIGGER studinfo_Delete AFTER DELETE ON studinfo
BEGIN
    INSERT INTO studinfo_Tombstone (RegNo, DeletionDate) VALUES (OLD.RegNo, strftime('%Y-%m-%d %H:%M:%f', 'now'));
END;
