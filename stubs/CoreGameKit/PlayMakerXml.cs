// Stand-in for Dark Tonic's PlayMaker XML namespace: InventoryMaintainer names it in a using but takes no type from it.
namespace DarkTonic.PlayMaker.Xml { }
