Stand-in firmware AltisV4 2.6 (www.vendor.example)
