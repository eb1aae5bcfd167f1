@echo off
rem Registration script HSReader runs from its data folder: registers the reader's COM controls that ship in this folder.
for %%f in (*.ocx *.dll) do regsvr32 /s "%%f"
