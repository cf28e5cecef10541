#!/bin/bash
# Sets up the stand-in for the "Welvidex ODBC Driver" (see welvidexodbc.c): installs unixODBC and the
# SQLite ODBC driver, builds the stand-in, registers it under that name, and loads the profile
# database script into the file that ProfileManager's DBQ path names. Run as root; safe to re-run.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
packages="unixodbc unixodbc-dev libsqliteodbc sqlite3 gcc libc6-dev"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi

sqlite_driver="$(dpkg -L libsqliteodbc | grep '/libsqlite3odbc\.so$')"
gcc -shared -fPIC -O2 -o /usr/local/lib/libwelvidexodbc.so "$here/welvidexodbc.c" \
    -Wl,--no-as-needed "$sqlite_driver" -Wl,-rpath,"$(dirname "$sqlite_driver")" -ldl

template="$(mktemp)"
printf '[Welvidex ODBC Driver]\nDescription=Welvidex ODBC Driver stand-in over SQLite\nDriver=/usr/local/lib/libwelvidexodbc.so\n' > "$template"
odbcinst -i -d -f "$template"
rm -f "$template"

# CommonApplicationData is /usr/share here; ProfileManager appends a Windows-style tail to it.
database='/usr/share\Welvidex\Data\AstorProfiles2020.mdb'
rm -f "$database"
sqlite3 "$database" < "$here/../../005_IxsaTia/Data/AstorProfiles2020.sql"
