#!/usr/bin/env bash
# run.sh start       builds, starts MariaDB (creating what the database lacks), the site, and prints its URL
# run.sh test        starts as above, then runs the tests
# run.sh newsletter  sends the pending newsletters, replies and recommendations (NewsletterSender)
set -e
cd "$(dirname "$0")"
top=$PWD
site=$top/CyvoRio/src
export MONO_IOMAP=all

database() {
  service mariadb start >/dev/null 2>&1 || service mysql start >/dev/null
  for f in CyvoRio Admin Frontend; do mariadb < "$site/App_Data/$f.sql"; done
}

start() {
  dotnet build CyvoRio.sln -nologo -v q
  database
  mkdir -p .run "$site"/Files/images/{products,categories,manufacturers}/temp "$site"/Files/files/products
  pkill -f 'fastcgi-mono-server4.*tcp:127.0.0.1:9000' || true
  pkill -f 'nginx.*deploy/nginx.conf' || true
  while ss -ltn | grep -qE '127.0.0.1:(8080|9000) '; do sleep 1; done
  (cd "$site" && exec nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 > "$top/.run/fastcgi.log" 2>&1 < /dev/null) &
  nohup nginx -p "$top/" -c deploy/nginx.conf > .run/nginx.log 2>&1 < /dev/null &
  for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/Admin/Login.aspx && break; sleep 1; done
  echo "The site is served at http://127.0.0.1:8080/"
}

case "$1" in
  start) start ;;
  test) start; dotnet test tests/CyvoRio.Tests.csproj -nologo ;;
  newsletter) mono NewsletterSender/bin/Debug/net48/NewsletterSender.exe ;;
  *) echo "usage: run.sh start|test|newsletter"; exit 1 ;;
esac
