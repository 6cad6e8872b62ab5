Stand-in firmware AltisMicro 2.6 (www.vendor.example)
