@echo off
rem the kiosk's upgrade: stops the daemon and the kiosk, takes the new files from the Upgrade folder, starts the kiosk again
rem the argument is how many seconds the kiosk gets to exit (it passes 10)
cd /d "%~dp0"
taskkill /f /im TordeNia.Touch.Daemon.exe
timeout /t %1 /nobreak
taskkill /f /im TordeNia.Touch.UI.exe
xcopy /e /y Upgrade\* .
start "" TordeNia.Touch.UI.exe
