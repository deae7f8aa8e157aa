-- 站点数据库的表；start 在数据库文件不存在时用它建库。
CREATE TABLE WapNoverNVedio
(
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    Url TEXT,
    Type TEXT,
    Content TEXT
);

CREATE TABLE WapForum_Class
(
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ClassId INTEGER NOT NULL DEFAULT 0,
    Name TEXT
);
