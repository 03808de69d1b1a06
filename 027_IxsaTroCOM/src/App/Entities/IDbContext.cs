/*
 * Dual COM interface for obtaining table wrappers from a DbContext. The DispIds 1 to 7 are the
 * identifiers that late-bound callers use, so renumbering them breaks callers already bound to
 * them.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security;
using IxsaTro.COM.Core;

namespace IxsaTro.COM.App.Entities
{
	[ComVisible(true)]
	[Guid("3A65FDC0-D877-4AB2-9022-757E6C6BCDFB")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDbContext
	{
		[DispId(1)]
		 ITblBUSINESS GetBUSINESS();
        
		[DispId(2)]
		 ITblICREGION GetICREGION();
        
		[DispId(3)]
		 ITblICAREA GetICAREA();
        
		[DispId(4)]
		 ITblICAGENT GetICAGENT();
        
		[DispId(5)]
		 ITblBANK GetBANK();
        
		[DispId(6)]
		 ITblARCUST GetARCUST();
        
		[DispId(7)]
		 ITblAPVEND GetAPVEND();
	}
}
