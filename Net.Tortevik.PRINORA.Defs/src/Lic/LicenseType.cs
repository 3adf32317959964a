/*
 * License tiers as signed bytes, each tagged with a Number, so NumberAttribute ranks Trial and
 * ProfessionalOneDb the same as Professional, at 3.
 */
using Net.Tortevik.PRINORA.Defs.Attributes;

namespace Net.Tortevik.PRINORA.Defs.Lic
{
	public enum LicenseType : sbyte
	{
		[Number((int)Free)]
		Free = 0,

		[Number((int)Lite)]
		Lite = 1,

		[Number((int)Standard)]
		Standard = 2,

		[Number((int)Professional)]
		Professional = 3,

		[Number((int)Professional)]
        Trial = 4,

        [Number((int)Professional)]
        ProfessionalOneDb = 5,
    }
}
