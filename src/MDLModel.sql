CREATE TABLE Users (Id integer PRIMARY KEY, email nvarchar);
CREATE TABLE Expenses (EID integer PRIMARY KEY, uid integer NOT NULL REFERENCES Users (Id), type nvarchar, date datetime NOT NULL, photo nvarchar);
CREATE TABLE Backups (Id integer PRIMARY KEY);
