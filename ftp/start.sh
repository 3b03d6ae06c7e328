#!/usr/bin/env bash
# Starts Debian's vsftpd on 127.0.0.1:2121 with the account written in src/FTPAccess.cs.
# Installs what is missing; does nothing when a server already answers on that port.
set -e
cd "$(dirname "$0")"
answers() { (exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null; }
answers && exit 0
if [ ! -x /usr/sbin/vsftpd ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y vsftpd
fi
if ! id ftpuser >/dev/null 2>&1; then
  useradd -m -s /bin/bash ftpuser
  echo 'ftpuser:YOUR_FTP_PASSWORD' | chpasswd
fi
mkdir -p /var/run/vsftpd/empty
/usr/sbin/vsftpd "$PWD/vsftpd.conf"
for _ in $(seq 50); do answers && exit 0; sleep 0.2; done
echo "vsftpd did not answer on 127.0.0.1:2121" >&2
exit 1
