# Makes Freza's Jet databases from their schema scripts (*.sql), each at the path the program opens.
# Run it from the program's folder with the 32-bit Windows PowerShell (the Jet 4.0 provider is 32-bit only):
#   %WINDIR%\SysWOW64\WindowsPowerShell\v1.0\powershell.exe -ExecutionPolicy Bypass -File DB\MakeDatabases.ps1
# A database file that exists already is left as it is.
$exe = Split-Path -Parent $PSScriptRoot

function New-JetDatabase([string]$script, [string[]]$paths) {
    foreach ($path in $paths) {
        if (Test-Path $path) { continue }
        New-Item -ItemType Directory -Force -Path (Split-Path -Parent $path) | Out-Null
        $cs = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=$path"
        $catalog = New-Object -ComObject ADOX.Catalog
        $catalog.Create($cs) | Out-Null
        $catalog.ActiveConnection.Close()
        $conn = New-Object System.Data.OleDb.OleDbConnection $cs
        $conn.Open()
        # One statement per ";"; lines starting with "--" are comments.
        $sql = (Get-Content -Encoding UTF8 $script | Where-Object { $_ -notmatch '^\s*--' }) -join "`n"
        foreach ($statement in $sql.Split(';')) {
            if ($statement.Trim()) {
                $cmd = $conn.CreateCommand()
                $cmd.CommandText = $statement
                [void]$cmd.ExecuteNonQuery()
            }
        }
        $conn.Close()
        Write-Host "made $path"
    }
}

New-JetDatabase "$exe\Resources\Prj.sql" @("$exe\Resources\Prj.mdb")
New-JetDatabase "$exe\DB\FrezaDB.sql" @("$exe\DB\FrezaDB.mdb", "$env:APPDATA\FrezaData\Database\FrezaDB.mdb")
New-JetDatabase "$exe\MessageTo\Hobs.sql" @("$exe\MessageTo\Hobs.mdb", "$env:ALLUSERSPROFILE\Application Data\ExampleCompany\Application Data\ExampleProduct\Hobs.mdb")
New-JetDatabase "$exe\DB\HobGear.sql" @("$env:APPDATA\HobGearPartRightRu.DC\HobGearPartRightEn.DC")
New-JetDatabase "$exe\DB\SplineLine.sql" @("$exe\DB\SplineLine.mdb")
New-JetDatabase "$exe\DB\ArchimedWorm.sql" @("$exe\DB\ArchimedWorm.mdb")
New-JetDatabase "$exe\TxtDataSources\CuttingData7.2.6.sql" @("$exe\TxtDataSources\CuttingData7.2.6.txt")
