/*
 * Lets the user pick which file signatures a raw recovery scan uses, shown as a tri-state check
 * tree: All, then category, then extension, then one leaf per signature. The tree is built once in
 * the constructor from SignaturesList. Check changes spread down with CheckChild and up with
 * CheckParrent, and CheckNext keeps the wizard's Next button in line with the selection. When the
 * user moves forward, CreateSignatureList hands the checked signatures to SignaturesHelper.Init.
 */
using CommonLibrary.Components;
using CommonLibrary.Components.Explorer.Tree;
using CommonLibrary.Components.Explorer.Tree.NodeControls;
using CommonLibrary.Components.Steps;
using CommonLibrary.Helpers;
using DataRecovery.Classes;
using static DataRecovery.Classes.Signatures;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataRecovery.Steps
{
    public partial class StepRawFileType : ucStep
    {
        /// <summary>
        /// Backing model of tvadwTypes; its top level holds only the "All" node, so CheckNext looks
        /// at that node alone.
        /// </summary>
        private TreeModel model;
        /// <summary>
        /// These are created and added to the tree's node controls in InitializeComponent; they
        /// show each Node's CheckState, Image and Text.
        /// </summary>
        public NodeCheckBox checkbox;
        private NodeIcon icon;
        private NodeTextBox nodeTextBox1;

        public StepRawFileType()
        {
            // InitializeComponent must run first because GenerateThree assigns the model to
            // tvadwTypes.
            InitializeComponent();
            GenerateThree();
            checkbox.CheckStateChanged += new EventHandler<TreePathEventArgs>(Checkbox_CheckStateChanged);
            BeforeStepChange += new BeforeStepChangeEventHandler(StepRawFileType_BeforeStepChange);
        }

        public override void ShowStep() 
        {
            CheckNext();
            GetWizard().wizardControl.btnBack.Enabled = true;
            base.ShowStep();
        }

        /// <summary>
        /// Enables Next only while the top node is Checked or Indeterminate, so the wizard cannot
        /// advance with nothing selected. Does nothing if the step has no wizard yet or the model
        /// is not built.
        /// </summary>
        private void CheckNext()
        {
            ucWizard wiz = GetWizard();

            if (wiz != null && model != null)
            {
                bool flag = false;
                foreach (Node node in model.Nodes)
                {
                    if (node.CheckState != CheckState.Unchecked)
                    {
                        flag = true;
                        break;
                    }
                }
                wiz.wizardControl.btnNext.Enabled = flag;
            }  
        }

        private void GenerateThree()
        {
            model = new TreeModel();
            Node root = new Node("All");
            root.Image = Properties.Resources.FolderClosed;
            model.Nodes.Add(root);

            // Each signature goes under a category node and an extension node; both are created on
            // first need and later reused by matching Text.
            foreach (FileSignatures sig in SignaturesList.Values)
            {
                // A missing extension becomes a single space so it still gets a lookup key and a
                // tree node. Extensions are lowercased so JPG and jpg share one node.
                string ext = String.IsNullOrEmpty(sig.extension) ? " " : sig.extension.ToLower();

                ExtensionsHelper.FileDescription description = ExtensionsHelper.GetDescription(ext);
                string category = description.Category;
                Image image = description.ico;

                Node root2 = null;
                // Linear search of existing categories; category nodes are told apart only by
                // their Text.
                foreach (Node node2 in root.Nodes)
                {
                    if (node2.Text == category)
                    {
                        root2 = node2;
                        break;
                    }
                }
                if (root2 == null)
                {
                    root2 = new Node();
                    root2.Text = category;
                    root2.Image = Properties.Resources.FolderClosed;
                    root.Nodes.Add(root2);
                }

                if (root2 != null)
                {
                    Node root3 = new Node();
                    foreach (Node node3 in root2.Nodes)
                    {
                        if (node3.Text == ext)
                        {
                            root3 = node3;
                            break;
                        }
                    }
                    if (root3.Text == "")
                    {
                        root3 = new Node();
                        root3.Text = ext;
                        root3.Tag = ext.ToLower();
                        root3.Image = image;
                        root2.Nodes.Add(root3);
                    }

                    {
                        // Leaf text puts the type name before the raw extension: filetype JPEG
                        // image with extension JPG gives "JPEG image [JPG]". The leaf Tag is the
                        // signature ID that CreateSignatureList reads back.
                        string name = string.IsNullOrEmpty(sig.filetype) ? "Unknown" : sig.filetype;
                        {
                            Node unityNode = new Node();
                            unityNode.Tag = sig.ID;
                            unityNode.Text = string.Format("{1} [{0}]", sig.extension, name);
                            unityNode.Image = image;
                            if (sig.Enabled)
                            {
                                unityNode.CheckState = CheckState.Checked;
                            }
                            root3.Nodes.Add(unityNode);

                            // Recomputes the states of the extension, category and root ancestors
                            // after each leaf is added.
                            CheckParrent(unityNode);
                        }
                    }
                }
            }

            tvadwTypes.Model = model;
            // Checking the root and pushing that state down leaves every node Checked when the
            // step first appears, whatever each leaf was set to above.
            root.CheckState = CheckState.Checked;
            CheckChild(root);
            // Expands the All node so the categories are visible.
            tvadwTypes.FindNodeByTag(root).Expand();
        }

        void Checkbox_CheckStateChanged(object sender, TreePathEventArgs e)
        {
            tvadwTypes.BeginUpdate();
            TreeNodeAdv adv = tvadwTypes.FindNode(e.Path);
            if (adv == null)
            {
                return;
            }
            Node tag = adv.Tag as Node;
            // A click on a three-state box can land on Indeterminate; it is turned into Unchecked
            // so only a definite state is pushed to the children.
            if (tag.CheckState == CheckState.Indeterminate)
            {
                tag.CheckState = CheckState.Unchecked;
            }
            CheckChild(tag);
            // Order matters: children take the new state first, then ancestors are recomputed from
            // them, then Next is re-evaluated.
            CheckParrent(tag);
            tvadwTypes.EndUpdate();
            CheckNext();
        }

        /// <summary>
        /// Copies the node's state to every descendant, depth first.
        /// </summary>
        private void CheckChild(Node node)
        {
            foreach (Node node2 in node.Nodes)
            {
                node2.CheckState = node.CheckState;
                if (node2.Nodes.Count > 0)
                {
                    CheckChild(node2);
                }
            }
        }

        /// <summary>
        /// Sets the parent to the state its children share, or Indeterminate if any differ, then
        /// repeats up to the root. For example, siblings Checked, Checked, Unchecked make the
        /// parent Indeterminate. That in turn makes the grandparent Indeterminate unless its other
        /// children are Indeterminate too.
        /// </summary>
        private void CheckParrent(Node node)
        {
            if (node.Parent == null)
            {
                return;
            }
            CheckState checkState = node.CheckState;
            foreach (Node node2 in node.Parent.Nodes)
            {
                if (node2.CheckState != checkState)
                {
                    checkState = CheckState.Indeterminate;
                }
            }
            node.Parent.CheckState = checkState;
            CheckParrent(node.Parent);
        }

        /// <summary>
        /// Only leaves carry an int Tag; extension nodes hold a string, and categories and the root
        /// hold none. So only fully Checked signature leaves are collected. If none are checked,
        /// Init receives null rather than an empty dictionary.
        /// </summary>
        public void CreateSignatureList()
        {
            Dictionary<int, FileSignatures> DwList = null;

            foreach (TreeNodeAdv node in tvadwTypes.AllNodes)
            {
                if (node != null && node.Tag != null && node.Tag is Node)
                {
                    Node cNode = node.Tag as Node;
                    if (cNode != null && cNode.Tag != null && cNode.Tag is int && cNode.CheckState == CheckState.Checked)
                    {
                        int cKey = (int)cNode.Tag;
                        
                        if (DwList == null)
                            DwList = new Dictionary<int, FileSignatures>();
                        
                        // Skips repeated IDs and IDs not present in SignaturesList.
                        if (!DwList.ContainsKey(cKey) && SignaturesList.ContainsKey(cKey))
                            DwList.Add(cKey, SignaturesList[cKey]);
                    }
                }
            }
            SignaturesHelper.Init(DwList);
        }

        /// <summary>
        /// Rebuilds the selection only when moving forward; going Back leaves SignaturesHelper as
        /// it was.
        /// </summary>
        void StepRawFileType_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            if (next)
            {
                CreateSignatureList();
            }
        }
    }
}
