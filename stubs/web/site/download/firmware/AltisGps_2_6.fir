Stand-in firmware AltisGps 2.6 (www.vendor.example)
