// The default script, run when the host names no file.
