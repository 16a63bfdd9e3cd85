namespace Devart.LicensingService {
	using System;
	using System.Xml.Serialization;
	using System.Web.Services.Protocols;
	using System.Web.Services;
	using System.Runtime.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="LisenseStatus", Namespace="http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
	internal enum LisenseStatus {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Expired = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Valid = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ExpiredInTwoWeeksOrLess = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		OutOfDate = 5,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="LockFlags", Namespace="http://schemas.datacontract.org/2004/07/Devart.DataLayer.Models")]
	[System.FlagsAttribute()]
	internal enum LockFlags {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Empty = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BIOS = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CPU = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HDD = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MAC = 8,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Mainboard = 16,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		OS = 32,
	}
}
