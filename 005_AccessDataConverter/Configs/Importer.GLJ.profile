{
  "Id": "GLJ",
  "Name": "GL Journal CSV",
  "HasHeader": true,
  "Targets": [
    {
      "Id": "UBSACC",
      "Name": "BRIRITOR Accounting GLPOST9 File",
      "FieldMapByName": [
        { "From": "Date", "MapTo": [ "DATE" ] },
        { "From": "Period", "MapTo": [ "FPERIOD" ] },
        { "From": "Reference", "MapTo": [ "REFNO" ] },
        { "From": "Description", "MapTo": [ "DESP" ] },
        { "From": "Remark", "MapTo": [ "DESPA" ] },
        { "From": "Debit Account", "MapTo": [ "DEBITACC" ] },
        { "From": "Credit Account", "MapTo": [ "CREDITACC" ] },
        { "From": "Amount", "MapTo": [ "DEBITAMT", "CREDITAMT" ] }
      ]
    }
  ]
}
