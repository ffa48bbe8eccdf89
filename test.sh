#!/bin/bash
# Builds the site, starts it as run.sh does on a fresh database, runs the tests in tests/
# against it, stops it and exits with the tests' status.
cd "$(dirname "$0")"
service postgresql start >/dev/null
runuser -u postgres -- dropdb --if-exists onlinetest
rm -rf mail
mkdir -p run
./run.sh > run/site.log 2>&1 &
site=$!
until curl -s -o /dev/null http://localhost:1293/Default.aspx; do
    kill -0 $site 2>/dev/null || { cat run/site.log; exit 1; }
    sleep 1
done
dotnet test tests -nologo
status=$?
kill $site
pkill -f aiosmtpd.handlers.Mailbox
wait
exit $status
