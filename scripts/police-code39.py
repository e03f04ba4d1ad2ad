#!/usr/bin/python3
# Makes 004_RENSATIX/params/FREE3OF9.TTF, the Code 39 bar-code font the receipts, tickets and labels
# draw their bar codes with (PrivateFontCollection): each character is its 9 Code 39 elements
# (bar, space, ... bar; 1 = wide) and a narrow gap; lower case draws as upper case.
# Needs python3-fonttools (Debian). Usage: /usr/bin/python3 scripts/police-code39.py 004_RENSATIX/params/FREE3OF9.TTF
import sys
from fontTools.fontBuilder import FontBuilder
from fontTools.pens.ttGlyphPen import TTGlyphPen

MOTIFS = {
    '0': '000110100', '1': '100100001', '2': '001100001', '3': '101100000', '4': '000110001',
    '5': '100110000', '6': '001110000', '7': '000100101', '8': '100100100', '9': '001100100',
    'A': '100001001', 'B': '001001001', 'C': '101001000', 'D': '000011001', 'E': '100011000',
    'F': '001011000', 'G': '000001101', 'H': '100001100', 'I': '001001100', 'J': '000011100',
    'K': '100000011', 'L': '001000011', 'M': '101000010', 'N': '000010011', 'O': '100010010',
    'P': '001010010', 'Q': '000000111', 'R': '100000110', 'S': '001000110', 'T': '000010110',
    'U': '110000001', 'V': '011000001', 'W': '111000000', 'X': '010010001', 'Y': '110010000',
    'Z': '011010000', '-': '010000101', '.': '110000100', ' ': '011000100', '*': '010010100',
    '$': '010101000', '/': '010100010', '+': '010001010', '%': '000101010',
}
ETROIT, LARGE, HAUT = 40, 100, 800

def nom(c):
    return 'c%04X' % ord(c)

glyphes, chasses, cmap = {}, {}, {}
glyphes['.notdef'] = TTGlyphPen(None).glyph()
chasses['.notdef'] = (ETROIT * 4, 0)
for c, motif in MOTIFS.items():
    stylo, x = TTGlyphPen(None), 0
    for i, m in enumerate(motif):
        largeur = LARGE if m == '1' else ETROIT
        if i % 2 == 0:
            stylo.moveTo((x, 0)); stylo.lineTo((x, HAUT)); stylo.lineTo((x + largeur, HAUT)); stylo.lineTo((x + largeur, 0)); stylo.closePath()
        x += largeur
    glyphes[nom(c)] = stylo.glyph()
    chasses[nom(c)] = (x + ETROIT, 0)
    cmap[ord(c)] = nom(c)
    if c.isalpha():
        cmap[ord(c.lower())] = nom(c)

fb = FontBuilder(1000, isTTF=True)
fb.setupGlyphOrder(list(glyphes))
fb.setupCharacterMap(cmap)
fb.setupGlyf(glyphes)
fb.setupHorizontalMetrics(chasses)
fb.setupHorizontalHeader(ascent=HAUT, descent=-200)
fb.setupNameTable({'familyName': 'Free 3 of 9', 'styleName': 'Regular'})
fb.setupOS2(sTypoAscender=HAUT, sTypoDescender=-200, usWinAscent=HAUT, usWinDescent=200)
fb.setupPost()
fb.save(sys.argv[1])
