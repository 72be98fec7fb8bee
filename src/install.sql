-- Registers the functions of UdfClass.dll with SQL Server. Run with sqlcmd after the build:
--   sqlcmd -S <server> -d <database> -i src/install.sql -v DllPath="<full path of UdfClass.dll>"
EXEC sp_configure 'clr enabled', 1;
RECONFIGURE;
GO

-- Under 'clr strict security' the assembly loads only when its hash is trusted.
DECLARE @Bits varbinary(max) = (SELECT BulkColumn FROM OPENROWSET(BULK '$(DllPath)', SINGLE_BLOB) AS Dll);
DECLARE @Hash varbinary(64) = HASHBYTES('SHA2_512', @Bits);
EXEC sys.sp_add_trusted_assembly @Hash, N'UdfClass';
CREATE ASSEMBLY UdfClass FROM @Bits WITH PERMISSION_SET = SAFE;
GO

CREATE FUNCTION dbo._ENDECRYPT(@Str nvarchar(4000), @Idx int) RETURNS nvarchar(4000)
AS EXTERNAL NAME UdfClass.UdfClass._ENDECRYPT;
GO
CREATE FUNCTION dbo._TELEFONDUZENLE(@Telefon nvarchar(4000), @AlanKodu nvarchar(4000)) RETURNS nvarchar(4000)
AS EXTERNAL NAME UdfClass.UdfClass._TELEFONDUZENLE;
GO
CREATE FUNCTION dbo._MAXMINVAL(@Value1 float, @Value2 float, @MaxMin int) RETURNS float
AS EXTERNAL NAME UdfClass.UdfClass._MAXMINVAL;
GO
CREATE FUNCTION dbo._NUMARAURET(@Numara int, @BasSay int) RETURNS nvarchar(4000)
AS EXTERNAL NAME UdfClass.UdfClass._NUMARAURET;
GO
CREATE FUNCTION dbo._ANALIZGUNBUL(@AnalizTipi int, @Tarih datetime) RETURNS nvarchar(4000)
AS EXTERNAL NAME UdfClass.UdfClass._ANALIZGUNBUL;
GO
CREATE FUNCTION dbo._SAYIYUVARLA(@GelSayi float, @Hassasiyet int, @YuvarlamaTuru int) RETURNS float
AS EXTERNAL NAME UdfClass.UdfClass._SAYIYUVARLA;
GO
