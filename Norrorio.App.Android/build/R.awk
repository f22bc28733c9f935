# Turns aapt's R.txt ("int TYPE NAME VALUE") into the partial Resource classes of the Android head.
# The first file lists the resource file names in their own case. The xml ids and styleables stay
# as the code already holds them.
FNR == NR { named[tolower($1)] = $1; next }
$1 == "int" && $2 != "xml" && $2 != "styleable" {
    type = toupper(substr($2, 1, 1)) substr($2, 2)
    name = ($3 in named) ? named[$3] : $3
    ids[type] = ids[type] "\t\t\tpublic const int " name " = " $4 ";\n"
}
END {
    print "namespace Norrorio.App.Droid\n{\n\tpublic partial class Resource\n\t{"
    for (type in ids)
        print "\t\tpublic partial class " type "\n\t\t{\n" ids[type] "\t\t}"
    print "\t}\n}"
}
