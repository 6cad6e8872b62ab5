Stand-in firmware AltisNano 2.6 (www.vendor.example)
