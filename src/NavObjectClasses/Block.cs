/*
 * Describes one section of an exported object text: its header, brace strings, indent and nested
 * sections. BlockChecked pairs a section with a selection flag.
 */
using System.Collections.Generic;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
  public class Block
  {
    /// <summary>
    /// Block name property
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// Dafult Application string of block begin
    /// </summary>
    public string BlockBeginString { get; set; }
    /// <summary>
    /// Dafult Application string of block End
    /// </summary>
    public string BlockEndString { get; set; }
    /// <summary>
    /// Position inside block begins
    /// </summary>
    public int StartPosition { get; set; }
    /// <summary>
    /// Block can has sub blocks 
    /// </summary>
    public List<Block> SubBlock { get; set; }
    public Block SubBlockActive { get; set; }
  }

  /// <summary>
  /// Starts unchecked. The flag belongs to this wrapper, so several wrappers around one shared
  /// Block can each hold their own state.
  /// </summary>
  public class BlockChecked
  {
    public BlockChecked(Block block)
    {
      Block = block;
      IsChecked = false;
    }

    public Block Block;
    public bool IsChecked; 
  }
}
