1.0.1
Stand-in for the update site version script AppUpgrader reads: only the first line counts, the newest DockMan version.
