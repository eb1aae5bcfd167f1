@echo off
rem reboots the machine; the argument is the delay in seconds (the kiosk passes 10)
shutdown /r /t %1
