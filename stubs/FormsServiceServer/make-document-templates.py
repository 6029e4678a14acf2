#!/usr/bin/env python3
"""Writes the Word templates of the demo package's Documents form (run once; the files are shipped):

Data/packages/demo-package/Documents.Report.docx: merge fields (DocumentId, Customer, Address,
Reference), an items table "Items:Parts" (a heading row and the row repeated for each part), a
check box "Safe:Value=True", a picture "Picture:Photo", a signature "Signature:CustomerSignature"
and the snippet "InsertSnippet:Terms";
Data/packages/demo-package/Documents.Snippets.docx: the snippet table "Snippet:Terms".

Plain WordprocessingML in a zip, as Word writes it: complex fields, a legacy check box form field,
table titles as w:tblCaption.
"""
import os
import zipfile
from xml.sax.saxutils import escape

W = 'xmlns:w="http://schemas.openxmlformats.org/wordprocessingml/2006/main"'
HERE = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'Data', 'packages', 'demo-package')


def run(text, bold=False):
    props = '<w:rPr><w:b/></w:rPr>' if bold else ''
    return f'<w:r>{props}<w:t xml:space="preserve">{escape(text)}</w:t></w:r>'


def field_char(kind, inner=''):
    return f'<w:r><w:fldChar w:fldCharType="{kind}">{inner}</w:fldChar></w:r>'


def merge_field(name):
    code = f' MERGEFIELD "{name}" \\* MERGEFORMAT '
    return (field_char('begin') + f'<w:r><w:instrText xml:space="preserve">{escape(code)}</w:instrText></w:r>'
            + field_char('separate') + run('\u00ab' + name + '\u00bb')
            + field_char('end'))


def check_box(name):
    data = (f'<w:ffData><w:name w:val="Check1"/><w:enabled/><w:calcOnExit w:val="0"/>'
            f'<w:statusText w:type="text" w:val="{escape(name)}"/><w:checkBox><w:sizeAuto/><w:default w:val="0"/></w:checkBox></w:ffData>')
    return (field_char('begin', data) + '<w:r><w:instrText xml:space="preserve"> FORMCHECKBOX </w:instrText></w:r>'
            + field_char('end'))


def paragraph(*parts):
    return '<w:p>' + ''.join(parts) + '</w:p>'


def table(title, rows, width=4500):
    borders = ''.join(f'<w:{side} w:val="single" w:sz="4" w:space="0" w:color="auto"/>'
                      for side in ('top', 'left', 'bottom', 'right', 'insideH', 'insideV'))
    columns = len(rows[0])
    grid = ''.join(f'<w:gridCol w:w="{width}"/>' for _ in range(columns))
    body = ''.join('<w:tr>' + ''.join(f'<w:tc><w:tcPr><w:tcW w:w="{width}" w:type="dxa"/></w:tcPr>{paragraph(cell)}</w:tc>'
                                      for cell in row) + '</w:tr>' for row in rows)
    return (f'<w:tbl><w:tblPr><w:tblW w:w="0" w:type="auto"/><w:tblBorders>{borders}</w:tblBorders>'
            f'<w:tblCaption w:val="{escape(title)}"/></w:tblPr><w:tblGrid>{grid}</w:tblGrid>{body}</w:tbl>')


def write(name, blocks):
    document = (f'<?xml version="1.0" encoding="UTF-8" standalone="yes"?><w:document {W}><w:body>' + ''.join(blocks)
                + '<w:sectPr><w:pgSz w:w="11906" w:h="16838"/><w:pgMar w:top="1440" w:right="1440" w:bottom="1440" w:left="1440" '
                'w:header="708" w:footer="708" w:gutter="0"/></w:sectPr></w:body></w:document>')
    content_types = ('<?xml version="1.0" encoding="UTF-8" standalone="yes"?>'
                     '<Types xmlns="http://schemas.openxmlformats.org/package/2006/content-types">'
                     '<Default Extension="rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/>'
                     '<Default Extension="xml" ContentType="application/xml"/>'
                     '<Override PartName="/word/document.xml" '
                     'ContentType="application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml"/></Types>')
    rels = ('<?xml version="1.0" encoding="UTF-8" standalone="yes"?>'
            '<Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships">'
            '<Relationship Id="rId1" Type="http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument" '
            'Target="word/document.xml"/></Relationships>')
    with zipfile.ZipFile(os.path.join(HERE, name), 'w', zipfile.ZIP_DEFLATED) as docx:
        for path, text in (('[Content_Types].xml', content_types), ('_rels/.rels', rels), ('word/document.xml', document)):
            info = zipfile.ZipInfo(path, date_time=(2024, 1, 1, 0, 0, 0))
            docx.writestr(info, text, zipfile.ZIP_DEFLATED)


write('Documents.Report.docx', [
    paragraph(run('Inspection report ', True), merge_field('DocumentId')),
    paragraph(run('Customer: '), merge_field('Customer')),
    paragraph(run('Address: '), merge_field('Address')),
    paragraph(run('Reference: '), merge_field('Reference')),
    paragraph(run('Parts used:', True)),
    table('Items:Parts', [[run('Part', True), run('Qty', True)], [merge_field('Name'), merge_field('Qty')]]),
    paragraph(check_box('Safe:Value=True'), run(' The site is safe')),
    paragraph(run('Photo:', True)),
    paragraph(merge_field('Picture:Photo:Width=400:Height=300')),
    paragraph(run('Customer signature:', True)),
    paragraph(merge_field('Signature:CustomerSignature:Width=300:Height=100')),
    paragraph(merge_field('InsertSnippet:Terms')),
])

write('Documents.Snippets.docx', [
    table('Snippet:Terms', [[run('Work done for ') + merge_field('Customer') + run(' on the standard terms.')]], 9000),
])
