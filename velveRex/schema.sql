-- PLU Manager database: applied by DbClass when the database file does not exist yet.
-- Numbers the program computes with are INTEGER or REAL; dates, times and everything else TEXT.

create table MachineType (id INTEGER, name TEXT);

create table MachineManger (id INTEGER, name TEXT, MachineTypeid INTEGER DEFAULT 0, mode INTEGER DEFAULT 0,
  comname TEXT, baudrate INTEGER DEFAULT 0, host TEXT, mcvalid INTEGER DEFAULT 0, ScaleNo INTEGER DEFAULT 0,
  PaperType INTEGER DEFAULT 0, DefaultLabel TEXT DEFAULT '', LcdDensity INTEGER DEFAULT 0,
  PrePrintMode INTEGER DEFAULT 0, PrePrintLen TEXT DEFAULT '', PluNameForceAlign INTEGER DEFAULT 0,
  IsZeroPrint INTEGER DEFAULT 0, AmountDotBits INTEGER DEFAULT 0, InputDotBits INTEGER DEFAULT 0,
  WeiUnit INTEGER DEFAULT 0, LabelAjust INTEGER DEFAULT 0, Mac TEXT DEFAULT '', SubMask TEXT DEFAULT '',
  GateWay TEXT DEFAULT '', RoundType INTEGER DEFAULT 0, RoundBits INTEGER DEFAULT 0, YearBit INTEGER DEFAULT 0,
  PackageWeightPercent INTEGER DEFAULT 0, PackagePricePercent INTEGER DEFAULT 0, PrinterDesity INTEGER DEFAULT 0,
  PrinterSpeed TEXT DEFAULT '', MinWeightAllow INTEGER DEFAULT 0, TakePaperAlert INTEGER DEFAULT 0,
  IsContinueTare INTEGER DEFAULT 0, DisplayTimeOut INTEGER DEFAULT 0, Memo TEXT DEFAULT '', OldIP TEXT DEFAULT '');

create table User (id INTEGER, name TEXT, psw TEXT);

create table PGroup (groupid INTEGER, groupName TEXT);

create table Department (deptid INTEGER, deptname TEXT);

create table Weight (WeightNo INTEGER, WeightName TEXT, description TEXT);
create view WeightEx as select * from Weight;

create table taretable (id INTEGER, name TEXT, tareweight REAL);

create table PLU (lfcode INTEGER, code TEXT, barcode TEXT, dept INTEGER, groupid INTEGER, name1 TEXT, name2 TEXT,
  price REAL, orgprice REAL, packagetype INTEGER, barcode1 INTEGER, barcode2 INTEGER, packagedate INTEGER,
  vailddate INTEGER, SaleDate INTEGER, packagetime TEXT, SaleTime TEXT, label1 INTEGER, label2 INTEGER,
  unitweight INTEGER, Overprice INTEGER, Ingredients INTEGER, OtherMsg INTEGER, Tracemsg INTEGER, Discount INTEGER,
  tareweight REAL, icetbl REAL, tax1 INTEGER, tax2 INTEGER, tax3 INTEGER, tax4 INTEGER, limtMaxPrice REAL,
  PrintVaildDate INTEGER, PrintPackageDate INTEGER, PrintPackageTime INTEGER, PrintSaleDate INTEGER,
  PrintSaleTime INTEGER, overdiscount INTEGER, fixWeight REAL, tareidx INTEGER, tarechk INTEGER, fixprice REAL);

create table Discounttbl (lfCode INTEGER, typeflag INTEGER, bargainprice REAL, bargainstartdate TEXT,
  bargainstarttime TEXT, bargainenddate TEXT, bargainendtime TEXT, Name TEXT);

create table Ingredients (id INTEGER, lfcode INTEGER, text TEXT);
create table OtherMessage (id INTEGER, lfcode INTEGER, text TEXT);

create table cuscode (id INTEGER, Name TEXT);

create table DefBarCodeItems (id INTEGER, name TEXT);
create table DefBarCodeItem (Pid INTEGER, BarCodeType INTEGER, Name TEXT, LenVal INTEGER, ShiftVal INTEGER,
  CheckSum INTEGER, Value INTEGER);

create table Hotkey (id INTEGER, UpCaption TEXT, UpCode TEXT, UpPrice REAL, UpFontName TEXT, UpFontSize REAL,
  UpStyle INTEGER, Upfcolor INTEGER, Upbcolor INTEGER, DownCaption TEXT, DownCode TEXT, DownPrice REAL,
  DownFontName TEXT, DownFontSize REAL, Downstyle INTEGER, Downfcolor INTEGER, Downbcolor INTEGER, isline INTEGER,
  uptypeindex INTEGER, downtypeindex INTEGER);

create table AdMessage (msg TEXT);
create table EqMessage (msg TEXT);

create table ConvertDataMain (id INTEGER, caption TEXT, ext TEXT, pyfile TEXT, db_type INTEGER, splitterchar INTEGER,
  headerlines INTEGER);
create table ConvertDataItem (parentid INTEGER, fieldindex INTEGER, fieldname TEXT, exteriorfieldindex INTEGER,
  expressions INTEGER, fieldvalue TEXT, fieldtype TEXT);

create table GridColumnItems (id INTEGER, tablename TEXT);
create table GridColumnItem (id INTEGER, tablename TEXT, FieldName TEXT, FieldNameEx TEXT, Visible INTEGER, pid INTEGER);

-- report data uploaded from the scales; scaleID is the MachineManger id of the scale
create table DanReport (plunum INTEGER, totalprice REAL, weightpcs REAL, ispcsflag TEXT, saletimes INTEGER, scaleID TEXT);
create table BuReport (depart INTEGER, totalprice REAL, weightpcs REAL, ispcsflag TEXT, saletimes INTEGER, scaleID TEXT);
create table ZuReport (groupNo INTEGER, totalprice REAL, weightpcs REAL, ispcsflag TEXT, saletimes INTEGER, scaleID TEXT);
create table LinReport (wsaletimes INTEGER, wtotalprice REAL, weight REAL, psaletimes INTEGER, ptotalprice REAL, pcs REAL,
  scaleID TEXT);
create table TotalReport (Ptime REAL, saleTotal REAL, WeightTotal REAL, PLUDis REAL, TotalDis REAL, times INTEGER,
  buyernum INTEGER, canceltime INTEGER, itemtime INTEGER, ScaleID TEXT);
create table MonthReport (Ptime REAL, saleTotal REAL, WeightTotal REAL, PLUDis REAL, TotalDis REAL, times INTEGER,
  buyernum INTEGER, canceltime INTEGER, itemtime INTEGER, ScaleID TEXT, Month INTEGER);
create table DayReport (Ptime REAL, saleTotal REAL, WeightTotal REAL, PLUDis REAL, TotalDis REAL, times INTEGER,
  buyernum INTEGER, canceltime INTEGER, itemtime INTEGER, ScaleID TEXT, uploadtime TEXT);
create table WeekReport (Day0 REAL, Day1 REAL, Day2 REAL, Day3 REAL, Day4 REAL, Day5 REAL, Day6 REAL, scaleID TEXT);
create table HourReport (Hour0 REAL, Hour1 REAL, Hour2 REAL, Hour3 REAL, Hour4 REAL, Hour5 REAL, Hour6 REAL, Hour7 REAL,
  Hour8 REAL, Hour9 REAL, Hour10 REAL, Hour11 REAL, Hour12 REAL, Hour13 REAL, Hour14 REAL, Hour15 REAL, Hour16 REAL,
  Hour17 REAL, Hour18 REAL, Hour19 REAL, Hour20 REAL, Hour21 REAL, Hour22 REAL, Hour23 REAL, Time TEXT, scaleID TEXT);

-- seed rows (named in the README)
-- the first user to log in with, password admin (psw holds its salted hash, as Login.Hash writes it)
insert into User (id, name, psw) values (0, 'admin', 'CRalp+R3g3kJV42VvuKJ9A==:NXGmCR5oqzIlbH4a/61Goy+hP9OhBXz8jxvLqd0HjHw=');

-- the machine type a scale found by the device search is stored with (MachineTypeid 0)
insert into MachineType (id, name) values (0, '电子秤');

-- standard barcode formats: F flag, C item code, P total price, U unit price, W weight, Q count, X check digit;
-- 0 is the second barcode's default (none), 32 the first barcode's default
insert into cuscode (id, Name) values (0, '无');
insert into cuscode (id, Name) values (31, 'EAN-13 FF CCCCC WWWWW X');
insert into cuscode (id, Name) values (32, 'EAN-13 FF CCCCC PPPPP X');
insert into cuscode (id, Name) values (33, 'EAN-13 FF CCCC PPPPPP X');
insert into cuscode (id, Name) values (34, 'EAN-13 F CCCCCC PPPPP X');
insert into cuscode (id, Name) values (35, 'EAN-13 FF CCCCC QQQQQ X');
insert into cuscode (id, Name) values (36, 'EAN-13 FF CCCCC UUUUU X');
insert into cuscode (id, Name) values (41, 'EAN-8 FF CCCCC X');
insert into cuscode (id, Name) values (51, 'EAN-128 FF CCCCC WWWWW PPPPPP X');

-- weight units (WeightNo 0-24; the unit form edits the descriptions)
insert into Weight (WeightNo, WeightName, description) values (0, 'Kg', '千克');
insert into Weight (WeightNo, WeightName, description) values (1, 'Pcs', '件');
insert into Weight (WeightNo, WeightName, description) values (2, 'g', '克');
insert into Weight (WeightNo, WeightName, description) values (3, '100g', '百克');
insert into Weight (WeightNo, WeightName, description) values (4, '500g', '斤');
insert into Weight (WeightNo, WeightName, description) values (5, 'lb', '磅');
insert into Weight (WeightNo, WeightName, description) values (6, 'oz', '盎司');
