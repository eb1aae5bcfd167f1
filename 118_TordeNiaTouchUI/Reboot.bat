@echo off
rem restarts the kiosk (App.RebootApplication runs this as it exits): the argument is how many seconds the kiosk gets
rem to exit (it passes 10); a copy the daemon started meanwhile is stopped, so one kiosk runs
cd /d "%~dp0"
timeout /t %1 /nobreak
taskkill /f /im TordeNia.Touch.UI.exe
start "" TordeNia.Touch.UI.exe
