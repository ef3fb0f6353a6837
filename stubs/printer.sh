#!/bin/bash
# Stand-in for the printer: CUPS with Debian's printer-driver-cups-pdf, a PDF queue set as the
# default printer. Each job ends as a PDF file in the cups-pdf output folder.
set -e
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
