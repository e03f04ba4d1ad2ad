#!/usr/bin/env bash
# Starts, on 127.0.0.1, MariaDB and the stand-ins that the program and the tests call
# (each does nothing if it already runs).
cd "$(dirname "$0")/.."
[ -f scripts/mariadb-start.sh ] && bash scripts/mariadb-start.sh
if ! (exec 3<>/dev/tcp/127.0.0.1/5081) 2>/dev/null; then
  nohup python3 stubs/LicensingApi/licensing_api.py 5081 >/dev/null 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/5081) 2>/dev/null && break; sleep 0.1; done
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/5082) 2>/dev/null && [ -f stubs/ShopifyApi/bin/Debug/ShopifyApi.exe ]; then
  nohup mono stubs/ShopifyApi/bin/Debug/ShopifyApi.exe 5082 >/dev/null 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/5082) 2>/dev/null && break; sleep 0.1; done
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/5083) 2>/dev/null; then
  nohup python3 stubs/Smtp/smtp.py 5083 stubs/Smtp/recus >/dev/null 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/5083) 2>/dev/null && break; sleep 0.1; done
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/5084) 2>/dev/null && [ -f stubs/Backend/bin/Debug/Backend.exe ]; then
  nohup mono stubs/Backend/bin/Debug/Backend.exe 5084 >/dev/null 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/5084) 2>/dev/null && break; sleep 0.1; done
fi
# The printer: CUPS with its PDF printer (cups-pdf), the default printer "PDF"; each printed job lands as a PDF
# file in /var/spool/cups-pdf/RENSATIX.
if command -v cupsd >/dev/null && ! lpstat -r 2>/dev/null | grep -q "scheduler is running"; then
  mkdir -p /var/spool/cups-pdf/RENSATIX
  printf 'Out /var/spool/cups-pdf/RENSATIX\nAnonDirName /var/spool/cups-pdf/RENSATIX\nGrp lpadmin\nUserUMask 0000\n' > /etc/cups/cups-pdf.conf
  cupsd
  for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "scheduler is running" && break; sleep 0.1; done
  lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
  lpadmin -d PDF
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/5085) 2>/dev/null; then
  nohup python3 stubs/CloudStorage/cloud_storage.py 5085 stubs/CloudStorage/seaux >/dev/null 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/5085) 2>/dev/null && break; sleep 0.1; done
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/5086) 2>/dev/null; then
  nohup python3 stubs/ApplicationWeb/application_web.py 5086 >/dev/null 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/5086) 2>/dev/null && break; sleep 0.1; done
fi
# The banners' EDI FTP server (Debian's python3-pyftpdlib): account edi / edi, files in .ftp/.
if ! (exec 3<>/dev/tcp/127.0.0.1/5021) 2>/dev/null && /usr/bin/python3 -c "import pyftpdlib" 2>/dev/null; then
  mkdir -p .ftp
  nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 5021 -w -d .ftp -u edi -P edi >/dev/null 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/5021) 2>/dev/null && break; sleep 0.1; done
fi
# Mono's System.Drawing (libgdiplus with Pango) measures no font of a private font collection: the bar-code font
# that receipts and tickets load from params/FREE3OF9.TTF is installed too, and taken by its name under Mono.
if command -v fc-cache >/dev/null && ! cmp -s 004_RENSATIX/params/FREE3OF9.TTF /usr/local/share/fonts/FREE3OF9.TTF; then
  mkdir -p /usr/local/share/fonts && cp 004_RENSATIX/params/FREE3OF9.TTF /usr/local/share/fonts/ && fc-cache -f /usr/local/share/fonts
fi
exit 0
