{
  "Id": "PAYCSV",
  "Name": "Payroll CSV",
  "HasHeader": false,
  "Fields": [
    { "Names": [ "StaffNo" ] },
    { "Names": [ "PayItem" ] },
    { "Names": [ "Value" ] }
  ],
  "Targets": [
    { "Id": "UBSPAY", "Name": "BRIRITOR Payroll Fix Length File" }
  ]
}
