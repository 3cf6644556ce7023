/* Base style of every Detailed Table listing; the selected styles follow it. */
table { border-collapse: collapse; font-family: Tahoma, Verdana, sans-serif; font-size: 9pt; }
th { text-align: left; border-bottom: 1px solid #808080; }
td, th { padding: 1pt 6pt; vertical-align: top; }
th.Size, td.Size { text-align: right; white-space: nowrap; }
tr.Ditem td.DName { font-weight: bold; }
tr.Dtotal td.DName { color: #808080; font-style: italic; }
tr.Hi td { color: #C00000; }
